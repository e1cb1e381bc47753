// Stand-in for the CMS host's plug-in attributes, security and property types.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Web;
using System.Web.Compilation;

namespace EPiServer.PlugIn
{
    /// <summary>
    /// Only ActionWindow is defined here, while the host's PlugInArea has further areas.
    /// </summary>
    public enum PlugInArea
    {
        ActionWindow
    }

    public class PagePlugInAttribute : Attribute
    {
    }

    public class GuiPlugInAttribute : Attribute
    {
        public PlugInArea Area { get; set; }
        public string Url { get; set; }
        public string DisplayName { get; set; }
        public Security.AccessLevel RequiredAccess { get; set; }
    }

    /// <summary>
    /// Finds the classes of the site's assemblies that carry a plug-in attribute.
    /// </summary>
    public static class PlugInLocator
    {
        public static IEnumerable<Type> Search(Type attribute)
        {
            return from Assembly a in BuildManager.GetReferencedAssemblies()
                   where a.GetReferencedAssemblies().Any(n => n.Name == "EPiServer")
                   from t in a.GetTypes()
                   where t.IsDefined(attribute, false)
                   select t;
        }
    }
}

namespace EPiServer.Security
{
    /// <summary>
    /// Only Administer is defined here, so its value is 0, while the host's AccessLevel has further
    /// levels as flags.
    /// </summary>
    public enum AccessLevel
    {
        Administer
    }

    public static class PrincipalInfo
    {
        public static IPrincipal CurrentPrincipal
        {
            get { return HttpContext.Current.User; }
        }
    }
}

namespace EPiServer.DynamicContent
{
    public class DynamicContentPlugInAttribute : Attribute
    {
        public string DisplayName { get; set; }
        public string ViewUrl { get; set; }
        public int SortIndex { get; set; }
    }
}

namespace EPiServer.SpecializedProperties
{
    /// <summary>
    /// An XHTML text that an editor wrote.
    /// </summary>
    public class PropertyXhtmlString
    {
        private readonly string value;

        public PropertyXhtmlString(string value)
        {
            this.value = value;
        }

        public override string ToString()
        {
            return this.value;
        }
    }
}

// The pack imports these namespaces and calls nothing in them.
namespace EPiServer.ServiceLocation { internal class Imported { } }
namespace EPiServer.Editor { internal class Imported { } }
namespace EPiServer.DataAbstraction { internal class Imported { } }
namespace EPiServer.Globalization { internal class Imported { } }
