/*
 * Splits a dotted code-system string into an OID and a trailing version.
 */
using System.Linq;
using lanvaRen.Common.Extensions;

namespace lanvaRen.Common.Models
{
    public class CodeSystem
    {
        public string OID { get; }

        public string Version { get; }

        /// <summary>
        /// Example: 'a.b.7' gives OID 'a.b' and Version '7'; a string without dots gives an empty
        /// OID.
        /// </summary>
        public CodeSystem(string codeSystem)
        {
            var splitted = codeSystem.Split('.');

            OID = string.Join(".", splitted.SkipLast());
            Version = splitted.Last();
        }

        public override string ToString() => $"{OID}.{Version}";
    }
}
