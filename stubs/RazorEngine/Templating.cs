// Stand-in for the RazorEngine package (see Configuration.cs): the service that the report writers
// create and call. RunCompile compiles and renders the template with its model by handing on to
// the RazorLight package.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Unicode;
using Microsoft.CodeAnalysis;
using RazorEngine.Compilation;
using RazorEngine.Configuration;
using RazorLight;

namespace RazorEngine.Templating
{
    /// <summary>Keeps compiled templates by name.</summary>
    public interface ICachingProvider
    {
    }

    public class DefaultCachingProvider : ICachingProvider
    {
        public DefaultCachingProvider(Action<string> registerForCleanup)
        {
        }
    }

    public interface IRazorEngineService : IDisposable
    {
        string RunCompile(string templateSource, string name, Type modelType, object model);
    }

    public static class RazorEngineService
    {
        public static IRazorEngineService Create(TemplateServiceConfiguration configuration) =>
            new RazorLightService(configuration);
    }

    public static class RazorEngineServiceExtensions
    {
        /// <summary>Compiles the template under the given name (once) and renders it with the model.</summary>
        public static string RunCompile(this IRazorEngineService service, string templateSource, string name, Type modelType = null, object model = null) =>
            service.RunCompile(templateSource, name, modelType, model);
    }

    internal class RazorLightService : IRazorEngineService
    {
        private readonly RazorLightEngine engine;

        public RazorLightService(TemplateServiceConfiguration configuration)
        {
            var builder = new RazorLightEngineBuilder()
                .UseNoProject()
                .SetOperatingAssembly(typeof(RazorLightService).Assembly)
                .UseMemoryCachingProvider();
            if (configuration.EncodedStringFactory?.EncodesHtml == false)
            {
                builder = builder.DisableEncoding();
            }
            var known = new HashSet<string>(typeof(RazorLightService).Assembly.GetReferencedAssemblies().Select(a => a.Name), StringComparer.OrdinalIgnoreCase);
            var references = (configuration.ReferenceResolver?.GetReferences(new TypeContext()) ?? Enumerable.Empty<Compilation.ReferenceResolver.CompilerReference>())
                .Select(r => r.Assembly)
                .Where(a => !a.IsDynamic && !string.IsNullOrEmpty(a.Location) && known.Add(a.GetName().Name))
                .Select(a => (MetadataReference)MetadataReference.CreateFromFile(a.Location))
                .ToArray();
            engine = builder.AddMetadataReferences(references).Build();
        }

        public string RunCompile(string templateSource, string name, Type modelType, object model)
        {
            // As RazorEngine does, HTML encoding escapes markup only and leaves Japanese text as it is
            // (RazorLight's default encoder writes every non-ASCII character as a numeric reference).
            engine.Handler.Options.DynamicTemplates[name] = templateSource;
            var page = (TemplatePageBase)engine.CompileTemplateAsync(name).GetAwaiter().GetResult();
            page.HtmlEncoder = HtmlEncoder.Create(UnicodeRanges.All);
            return engine.RenderTemplateAsync(page, ToExpando(model)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// The writers pass anonymous types and internal classes, which are unreadable from the
        /// compiled template: they are handed on as ExpandoObjects, lists included.
        /// </summary>
        private static object ToExpando(object value)
        {
            if (value == null || value is string || value.GetType().IsPrimitive || value is ExpandoObject)
            {
                return value;
            }
            var type = value.GetType();
            if (!type.IsVisible && !(value is IEnumerable))
            {
                IDictionary<string, object> expando = new ExpandoObject();
                foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    expando[property.Name] = ToExpando(property.GetValue(value));
                }
                return expando;
            }
            if (value is IEnumerable list && !(value is IDictionary))
            {
                return list.Cast<object>().Select(ToExpando).ToList();
            }
            return value;
        }

        public void Dispose()
        {
        }
    }
}
