using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Linq;
using Dapper;
using lanvaRen.Common.Constants;
using lanvaRen.Validator;
using lanvaRen.Validator.ValidateControl.Model;
using Xunit;

namespace lanvaRen.Tests.Validator
{
    /// <summary>A temp copy of the sample submission, spoilt by a test and validated as the Tool validates it
    /// (ValidationLib.Validate on a copy of the shipped database, no outer-application checks).</summary>
    internal sealed class SampleRun : IDisposable
    {
        public static readonly XNamespace Hl7 = "urn:hl7-org:v3";

        public string EctdFolder { get; private set; }

        public SampleRun()
        {
            EctdFolder = Sample.Copy();
        }

        public string PathOf(string relative)
        {
            return Path.Combine(EctdFolder, relative);
        }

        public void Write(string relative, string text = "x")
        {
            Directory.CreateDirectory(Path.GetDirectoryName(PathOf(relative)));
            File.WriteAllText(PathOf(relative), text);
        }

        /// <summary>Copies one sequence folder to a new sequence folder.</summary>
        public void CopySequence(int from, int to)
        {
            Sample.CopyFolder(PathOf(from.ToString()), PathOf(to.ToString()));
        }

        /// <summary>Makes sequence 2 a response (jp_response) and copies it as sequence 3, a unit of its own coded as
        /// given; returns sequence 3's XML, unsaved.</summary>
        public XDocument ThirdSequence(string code)
        {
            SetSubmissionUnitCode(2, "jp_response");
            return NextSequence(2, code);
        }

        /// <summary>Copies a sequence as the next one, a unit of its own coded as given; returns the copy's XML, unsaved.</summary>
        public XDocument NextSequence(int from, string code)
        {
            var to = from + 1;
            CopySequence(from, to);
            var xml = Xml(to);
            var unit = xml.Root.Descendants(Hl7 + "submissionUnit").Single();
            unit.Element(Hl7 + "id").SetAttributeValue("root", "10000000-0000-4000-8000-" + to.ToString("D12"));
            unit.Element(Hl7 + "code").SetAttributeValue("code", code);
            unit.Element(Hl7 + "componentOf1").Element(Hl7 + "sequenceNumber").SetAttributeValue("value", to.ToString());
            return xml;
        }

        public void SetSubmissionUnitCode(int sequence, string code)
        {
            var xml = Xml(sequence);
            xml.Root.Descendants(Hl7 + "submissionUnit").Single().Element(Hl7 + "code").SetAttributeValue("code", code);
            Save(sequence, xml);
        }

        /// <summary>Moves the copy under another eCTD-number folder name.</summary>
        public void RenameEctdFolder(string name)
        {
            var target = Path.Combine(Path.GetDirectoryName(EctdFolder), name);
            Directory.Move(EctdFolder, target);
            EctdFolder = target;
        }

        public XDocument Xml(int sequence)
        {
            return XDocument.Load(PathOf(sequence + "/submissionunit.xml"));
        }

        /// <summary>Saves a sequence's submissionunit.xml and its sha256.txt, so only the intended flaw shows.</summary>
        public void Save(int sequence, XDocument xml)
        {
            var path = PathOf(sequence + "/submissionunit.xml");
            xml.Save(path);
            File.WriteAllText(PathOf(sequence + "/sha256.txt"), Sha256(path));
        }

        public static string Sha256(string path)
        {
            using (var sha = SHA256.Create())
            {
                return string.Concat(sha.ComputeHash(File.ReadAllBytes(path)).Select(b => b.ToString("x2")));
            }
        }

        /// <summary>A submission-unit component holding one active context of use, in the sample's form;
        /// keywords as code/codeSystem pairs.</summary>
        public static XElement Cou(string id, string code, string codeSystem, string documentId, params string[] keywords)
        {
            var cou = new XElement(Hl7 + "contextOfUse",
                new XElement(Hl7 + "id", new XAttribute("root", id)),
                new XElement(Hl7 + "code", new XAttribute("code", code), new XAttribute("codeSystem", codeSystem)),
                new XElement(Hl7 + "statusCode", new XAttribute("code", "active")),
                new XElement(Hl7 + "derivedFrom", new XElement(Hl7 + "documentReference", new XElement(Hl7 + "id", new XAttribute("root", documentId)))));
            for (var i = 0; i < keywords.Length; i += 2)
            {
                cou.Add(new XElement(Hl7 + "referencedBy", new XElement(Hl7 + "keyword",
                    new XElement(Hl7 + "code", new XAttribute("code", keywords[i]), new XAttribute("codeSystem", keywords[i + 1])))));
            }
            return new XElement(Hl7 + "component", new XElement(Hl7 + "priorityNumber", new XAttribute("value", "9000")), cou);
        }

        /// <summary>Sets the status of a component's context of use and names the contexts of use it replaces.</summary>
        public static XElement Cou(XElement component, string status, params string[] replacedIds)
        {
            var cou = component.Element(Hl7 + "contextOfUse");
            cou.Element(Hl7 + "statusCode").SetAttributeValue("code", status);
            foreach (var id in replacedIds)
            {
                cou.Add(new XElement(Hl7 + "replacementOf", new XElement(Hl7 + "relatedContextOfUse", new XElement(Hl7 + "id", new XAttribute("root", id)))));
            }
            return component;
        }

        /// <summary>An application component holding one document in the sample's form.</summary>
        public static XElement Document(string id, string path, string checksum)
        {
            return new XElement(Hl7 + "component", new XElement(Hl7 + "document",
                new XElement(Hl7 + "id", new XAttribute("root", id)),
                new XElement(Hl7 + "title", new XAttribute("value", id)),
                new XElement(Hl7 + "text", new XAttribute("integrityCheckAlgorithm", "SHA256"),
                    new XElement(Hl7 + "reference", new XAttribute("value", path)),
                    new XElement(Hl7 + "integrityCheck", checksum))));
        }

        /// <summary>Adds documents after the application's last document.</summary>
        public static void AddDocuments(XDocument xml, params XElement[] documents)
        {
            xml.Root.Descendants(Hl7 + "document").Last().Parent.AddAfterSelf(documents);
        }

        /// <summary>Adds components before componentOf1, where the sample's components end.</summary>
        public static void AddComponents(XDocument xml, params XElement[] components)
        {
            xml.Root.Descendants(Hl7 + "componentOf1").Single().AddBeforeSelf(components);
        }

        /// <summary>Results of every rule run on the given sequence, by rule id; ruleSql first changes rule rows in the database copy.</summary>
        public Dictionary<int, ErrorInfoDto> Validate(int sequence = 2, bool doPdfCheck = false, string ruleSql = null)
        {
            using (var db = TestDatabase.Create())
            {
                if (ruleSql != null)
                {
                    db.Access.Connection.Execute(ruleSql);
                }
                var result = Sample.Validate(new ValidationLib(log4net.LogManager.GetLogger(typeof(SampleRun))), db, EctdFolder, sequence, doPdfCheck);
                Assert.NotNull(result);
                return result.ValidationResult.ErrorInfoList.ToDictionary(e => e.CheckRuleID);
            }
        }

        /// <summary>The rule reported at the level, with a message holding every fragment.</summary>
        public static void AssertReported(Dictionary<int, ErrorInfoDto> results, int ruleId, int level, params string[] fragments)
        {
            Assert.True(results.ContainsKey(ruleId), "rule " + ruleId + " did not run");
            var result = results[ruleId];
            Assert.True(level == result.ErrorType, "rule " + ruleId + " level " + result.ErrorType + ": " + string.Join(" / ", result.ErrorMessage));
            Assert.True(result.ErrorMessage.Any(m => fragments.All(m.Contains)),
                "rule " + ruleId + " lacks [" + string.Join("][", fragments) + "] in: " + string.Join(" / ", result.ErrorMessage));
        }

        public static void AssertPassed(Dictionary<int, ErrorInfoDto> results, IEnumerable<int> ruleIds)
        {
            foreach (var ruleId in ruleIds)
            {
                Assert.True(results.ContainsKey(ruleId), "rule " + ruleId + " did not run");
                Assert.True(ValidationResult.OK == results[ruleId].ErrorType, "rule " + ruleId + ": " + string.Join(" / ", results[ruleId].ErrorMessage));
            }
        }

        public void Dispose()
        {
            Directory.Delete(Path.GetDirectoryName(EctdFolder), true);
        }
    }
}
