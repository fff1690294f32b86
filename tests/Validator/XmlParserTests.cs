/*
 * Parses sample sequence XML files with XMLParser and checks that the resulting unit model holds
 * the values of the submission unit. These cover the CoUs, documents, submission, review and
 * application. The same parser instance parses sequence 1 and then sequence 2, and each ParseXml
 * call is expected to return 0 before ModelList is read.
 */
using System;
using System.IO;
using System.Linq;
using lanvaRen.Validator.XmlControl.XmlParse.DataConroller;
using Xunit;

namespace lanvaRen.Tests.Validator
{
    public class XmlParserTests
    {
        private static string SampleXml(int sequence)
        {
            // The file sits under the test output folder, at Samples, then the eCTD number, then
            // the sequence number.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Samples", Sample.EctdNumber, sequence.ToString(), "submissionunit.xml");
        }

        [Fact]
        public void ParseXmlFillsTheUnitThroughXPathCsv()
        {
            var parser = new XMLParser();

            // A return value of 0 is asserted as the success case before the parsed model is
            // inspected.
            Assert.Equal(0, parser.ParseXml(SampleXml(1)));
            var unit = parser.ModelList;
            Assert.Equal("10000000-0000-4000-8000-000000000001", unit.SubmissionUnitId.DataValue);
            Assert.Equal("jp_ctd", unit.SubmissionUnitCode.DataValue);
            Assert.Equal("jp_initial", unit.CategoryEventCode.DataValue);
            Assert.Equal("jp_initial_a", unit.CategoryEvent2Code.DataValue);
            Assert.Equal("PMDA", unit.ReceiverDto.ReceiverIdDtoList.Single().ReceiverIdentifierName.DataValue);

            // The CoU and document lists are compared in order, so the parser must keep the order
            // in which they appear in the file.
            Assert.Equal(new[] { "50000000-0000-4000-8000-000000000001", "50000000-0000-4000-8000-000000000002" }, unit.CoUList.Select(c => c.CoUId.DataValue));
            var cou = unit.CoUList[1];
            Assert.Equal(new[] { "ich_2.3.p", "active", "2000", "40000000-0000-4000-8000-000000000002" },
                new[] { cou.CoUCode.DataValue, cou.CoUStatus.DataValue, cou.PriorityNumber.DataValue, cou.ReferenceId.DataValue });
            Assert.Equal("kw-product-1", cou.KeywordList.Single().KeywordCode.DataValue);
            Assert.Empty(cou.RelatedCoUList);

            Assert.Equal(new[] { "m1/jp/cover.pdf", "m2/23-qos/qos.pdf" }, unit.DocumentList.Select(d => d.DocumentPath.DataValue));
            // Only the checksum's length of 64 characters is checked, not its value.
            Assert.Equal(64, unit.DocumentList[0].DocumentChecksum.DataValue.Length);

            var submission = unit.SubmissionDto;
            Assert.Equal(new[] { "20000000-0000-4000-8000-000000000001", Sample.EctdNumber, "jp_original", "1" },
                new[] { submission.SubmissionId.DataValue, submission.SubmissionIdExtention.DataValue, submission.SubmissionCode.DataValue, submission.SequenceNumber.DataValue });
            var review = submission.ReviewList.Single();
            Assert.Equal(new[] { "active", "サンプル錠10mg", "サンプル製薬株式会社", "S0001" },
                new[] { review.StatusCode.DataValue, review.ProductName.DataValue, review.SponsorOrganizationName.DataValue, review.IngredientList.Single().Code.DataValue });
            Assert.Equal("30000000-0000-4000-8000-000000000001", submission.ApplicationDto.ApplicationId.DataValue);
            var definition = submission.ApplicationDto.KeywordDefinitionList.Single();
            Assert.Equal(new[] { "ich_keyword_type_4", "kw-product-1", "サンプル錠10mg" },
                new[] { definition.KeywordDefinitionType.DataValue, definition.KeywordDefinitionCode.DataValue, definition.DisplayName.DataValue });

            // sequence 2 replaces CoU 2
            Assert.Equal(0, parser.ParseXml(SampleXml(2)));
            // After the second parse, ModelList holds sequence 2's unit. Its second CoU has
            // exactly one related CoU, which is sequence 1's second CoU.
            Assert.Equal("50000000-0000-4000-8000-000000000002", parser.ModelList.CoUList[1].RelatedCoUList.Single().RelatedCoUId.DataValue);
        }
    }
}
