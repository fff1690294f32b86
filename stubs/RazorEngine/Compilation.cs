// Stand-in for the RazorEngine package (see Configuration.cs): the reference-resolver types that
// TemplateServiceConfigurations.cs implements and calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace RazorEngine.Compilation
{
    /// <summary>What is being compiled; the resolvers here need nothing from it.</summary>
    public class TypeContext
    {
    }
}

namespace RazorEngine.Compilation.ReferenceResolver
{
    /// <summary>An assembly that templates are compiled against.</summary>
    public class CompilerReference
    {
        public Assembly Assembly { get; private set; }

        public static CompilerReference From(Assembly assembly) => new CompilerReference { Assembly = assembly };
    }

    public interface IReferenceResolver
    {
        IEnumerable<CompilerReference> GetReferences(TypeContext context, IEnumerable<CompilerReference> includeAssemblies = null);
    }

    /// <summary>The assemblies loaded in the current AppDomain, plus those asked for.</summary>
    public class UseCurrentAssembliesReferenceResolver : IReferenceResolver
    {
        public IEnumerable<CompilerReference> GetReferences(TypeContext context, IEnumerable<CompilerReference> includeAssemblies = null) =>
            AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic && !string.IsNullOrEmpty(a.Location))
                .Select(CompilerReference.From)
                .Concat(includeAssemblies ?? Enumerable.Empty<CompilerReference>());
    }
}
