// Stand-in for the RazorEngine package (not served by any registry here): the configuration types
// that Validator/Report/TemplateServiceConfigurations.cs sets. Rendering hands on to RazorLight
// (see Templating.cs).
using RazorEngine.Compilation.ReferenceResolver;
using RazorEngine.Templating;
using RazorEngine.Text;

namespace RazorEngine
{
    /// <summary>Template language.</summary>
    public enum Language
    {
        CSharp
    }
}

namespace RazorEngine.Text
{
    /// <summary>Says how a template writes values: HTML-encoded or as they are.</summary>
    public interface IEncodedStringFactory
    {
        bool EncodesHtml { get; }
    }

    public class HtmlEncodedStringFactory : IEncodedStringFactory
    {
        public bool EncodesHtml => true;
    }

    public class RawStringFactory : IEncodedStringFactory
    {
        public bool EncodesHtml => false;
    }
}

namespace RazorEngine.Configuration
{
    public class TemplateServiceConfiguration
    {
        public Language Language { get; set; }

        public IEncodedStringFactory EncodedStringFactory { get; set; }

        public bool DisableTempFileLocking { get; set; }

        public ICachingProvider CachingProvider { get; set; }

        public IReferenceResolver ReferenceResolver { get; set; }
    }
}
