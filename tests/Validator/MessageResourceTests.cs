/*
 * Compares the validator's string resources, read by reflection, with the table of argument
 * counts. The key sets must be equal. Each text must be non-empty, use exactly the placeholders
 * {0} up to count minus one, and format with that many values without throwing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using lanvaRen.Validator;
using Xunit;

namespace lanvaRen.Tests.Validator
{
    public class MessageResourceTests
    {
        // Number of values the checkers pass to string.Format with each message (C_MSGnnn by nnn).
        private static readonly Dictionary<int, string> ArgumentCounts = new Dictionary<int, string>
        {
            { 0, "061 081 104" },
            { 1, "001 002 003 004 007 008 009 019 029 030 033 036 037 046 050 057 058 062 063 067 072 073 079 080 082 084 096 099 107 108 109 112" },
            { 2, "005 010 013 014 015 016 017 020 021 023 031 032 044 047 048 049 051 054 055 064 069 070 071 074 075 076 077 078 083 085 086 089 090 091 092 093 094 095 102 103 105 106 110 111" },
            { 3, "006 011 012 018 024 025 028 034 035 038 039 040 041 042 056 059 060 066 068 087 088 097 098 100 101" },
            { 4, "022 027 045 052 065" },
            { 5, "026 053" },
            { 6, "043" },
        };

        [Fact]
        public void EveryDesignerMessageTakesItsCallSitesArguments()
        {
            // Flattens the table to key and count; for example, "043" under 6 gives C_MSG043 with
            // 6. ToDictionary throws if an id is listed twice.
            var expected = ArgumentCounts.SelectMany(g => g.Value.Split(' ').Select(id => new { Key = "C_MSG" + id, Count = g.Key }))
                                         .ToDictionary(x => x.Key, x => x.Count);
            var resources = typeof(ValidationLib).Assembly.GetType("lanvaRen.Validator.Properties.Resources");
            // Designer resource properties are static and internal, hence NonPublic; keeping only
            // strings drops the ResourceManager and Culture properties.
            var keys = resources.GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
                                .Where(p => p.PropertyType == typeof(string)).ToList();

            Assert.Equal(expected.Keys.OrderBy(k => k), keys.Select(p => p.Name).OrderBy(k => k));
            foreach (var key in keys)
            {
                var text = (string)key.GetValue(null);
                var count = expected[key.Name];
                Assert.False(string.IsNullOrEmpty(text), key.Name);
                // Matches only bare {n}, so items like {0:D} or {0,5} are not counted. For
                // example, "{0}…{1}…{0}" gives 0 and 1, which passes for count 2, while a gap such
                // as 0 and 2 fails.
                var used = Regex.Matches(text, @"\{(\d+)\}").Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).Distinct().OrderBy(i => i);
                Assert.True(Enumerable.Range(0, count).SequenceEqual(used), key.Name + ": " + text);
                // A stray brace makes string.Format throw FormatException, which fails the test.
                string.Format(text, Enumerable.Range(0, count).Select(i => (object)("v" + i)).ToArray());
            }
        }
    }
}
