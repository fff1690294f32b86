/*
 * Wraps a hex hash string so it can be compared case-insensitively, and builds one from a file's
 * SHA-256 digest.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace lanvaRen.Validator.ValidateControl
{
    public class Checksum
    {
        private string Hash { get; }

        public Checksum(string hash)
        {
            Hash = hash?.ToLower();
        }

        public bool IsMatch(Checksum other)
        {
            // A null or empty hash never matches, not even another empty one.
            return !string.IsNullOrEmpty(Hash) && !string.IsNullOrEmpty(other.Hash) && Hash == other.Hash;
        }

        public static Checksum CreateFromFile(string filePath)
        {
            using (var stream = File.OpenRead(filePath))
            using (var sha = new SHA256CryptoServiceProvider())
            {
                // The digest becomes 64 uppercase hex digits with the dashes removed, and the
                // constructor lowercases them.
                return new Checksum(BitConverter.ToString(sha.ComputeHash(stream)).Replace("-", ""));
            }
        }
    }
}
