/*
 * Treats a path as an earlier-sequence document only when it starts with ../ but not the current
 * sequence folder; with sequence 3, ../2/a.pdf is past, while ../3/a.pdf and a.pdf are not.
 */
namespace lanvaRen.Validator.ValidateControl.Util {
    public static class FileExistenceCheckUtil {
        public static bool IsPastDocument(string documentPath, string ectdNumber, int sequenceNumber) {
            if (string.IsNullOrEmpty(documentPath)) return false;

            if (!documentPath.StartsWith("../")) return false;
            if (documentPath.StartsWith($"../{sequenceNumber}/")) return false;
            if (documentPath.StartsWith($"../../{ectdNumber}/{sequenceNumber}/")) return false;
            return true;
        }
    }
}
