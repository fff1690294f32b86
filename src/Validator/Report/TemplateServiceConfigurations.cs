/*
 * Builds RazorEngine template service configurations for two kinds of output: HTML, which encodes
 * model values, and plain text, which writes them raw. Each property returns a new configuration
 * on every access. Both configurations use C#, disable temp file locking and use the nested
 * resolver, which adds System.Runtime to every template compilation.
 */
using RazorEngine.Compilation;
using RazorEngine.Compilation.ReferenceResolver;
using RazorEngine.Configuration;
using RazorEngine;
using RazorEngine.Templating;
using RazorEngine.Text;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace lanvaRen.Validator.Report
{
    /// <summary>
    /// Provides initialized instances of <see cref="TemplateServiceConfiguration"/>.
    /// </summary>
    public static class TemplateServiceConfigurations
    {
        /// <summary>
        /// Returns a configuration for working with HTML document.
        /// </summary>

        public static TemplateServiceConfiguration Html => new()
        {
            Language = Language.CSharp,
            EncodedStringFactory = new HtmlEncodedStringFactory(),
            DisableTempFileLocking = true,
            CachingProvider = new DefaultCachingProvider(_ => {}),
            ReferenceResolver = new SystemRuntimeResolver()
        };

        /// <summary>
        /// Returns a configuration for working with plain text files.
        /// </summary>
        public static TemplateServiceConfiguration Text => new()
        {
            Language = Language.CSharp,
            EncodedStringFactory = new RawStringFactory(),
            DisableTempFileLocking = true,
            CachingProvider = new DefaultCachingProvider(_ => {}),
            ReferenceResolver = new SystemRuntimeResolver()
        };

        /// <summary>
        /// Resolves compiler references for templates from the currently loaded assemblies, then
        /// appends System.Runtime so that assembly is passed to the compiler along with any
        /// includes the caller supplies.
        /// </summary>
        private class SystemRuntimeResolver : IReferenceResolver
        {
            /// <summary>
            /// Shared by every resolver instance; it does the actual lookup of loaded assemblies.
            /// </summary>
            private static readonly IReferenceResolver resolver =
                new UseCurrentAssembliesReferenceResolver();

            /// <summary>
            /// Loaded once, by its full strong name, when the class is first used; if that load
            /// fails, type initialization of the resolver fails with it.
            /// </summary>
            private static readonly Assembly systemRuntime =
                Assembly.Load("System.Runtime, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a");

            /// <summary>
            /// A null include list is treated as empty, so the combined list handed to the inner
            /// resolver still carries System.Runtime.
            /// </summary>
            public IEnumerable<CompilerReference> GetReferences(
                TypeContext context, IEnumerable<CompilerReference> includeAssemblies = null) =>
                resolver.GetReferences(context,
                    (includeAssemblies ?? Enumerable.Empty<CompilerReference>()).Concat(new[]
                        { CompilerReference.From(systemRuntime)})
                );
        }
    }
}
