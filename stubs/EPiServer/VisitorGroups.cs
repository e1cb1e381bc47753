// Stand-in for the CMS host's visitor groups: the groups of App_Data/Content.xml, each a name and
// its criteria, evaluated against the current request.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Web;
using System.Xml.Linq;

namespace EPiServer.Personalization.VisitorGroups
{
    public class VisitorGroupCriterionAttribute : Attribute
    {
        public string LanguagePath { get; set; }
        public string Category { get; set; }
    }

    public interface ICriterionModel
    {
    }

    public abstract class CriterionModelBase : ICriterionModel
    {
        public abstract ICriterionModel Copy();

        protected ICriterionModel ShallowCopy()
        {
            return (ICriterionModel)MemberwiseClone();
        }
    }

    internal interface ICriterion
    {
        void Load(XElement settings);

        bool IsMatch(IPrincipal principal, HttpContextBase httpContext);
    }

    /// <summary>
    /// A criterion of a visitor group, with its settings in Model.
    /// </summary>
    public abstract class CriterionBase<TModel> : ICriterion where TModel : ICriterionModel, new()
    {
        public TModel Model { get; set; }

        public abstract bool IsMatch(IPrincipal principal, HttpContextBase httpContext);

        void ICriterion.Load(XElement settings)
        {
            object model = new TModel();
            foreach (var a in settings.Attributes())
            {
                var p = typeof(TModel).GetProperty(a.Name.LocalName);
                if (p == null) continue;
                p.SetValue(model, p.PropertyType.IsEnum ? Enum.Parse(p.PropertyType, a.Value) : Convert.ChangeType(a.Value, p.PropertyType), null);
            }
            this.Model = (TModel)model;
        }
    }

    public class VisitorGroup
    {
        internal XElement Element;

        public string Name
        {
            get { return (string)this.Element.Attribute("name"); }
        }
    }

    public class VisitorGroupStore
    {
        public IEnumerable<VisitorGroup> List()
        {
            return DataFactory.Instance.Content.Root.Elements("group").Select(e => new VisitorGroup { Element = e });
        }
    }

    public class VisitorGroupHelper
    {
        /// <summary>
        /// Whether the current request meets every criterion of the named group.
        /// </summary>
        public bool IsPrincipalInGroup(IPrincipal principal, string groupName)
        {
            var group = new VisitorGroupStore().List().FirstOrDefault(g => g.Name == groupName);
            if (group == null) return false;
            // Here every criterion must match, and a group with no criteria matches everyone;
            // EPiServer's visitor groups can also be set to match on any one criterion or on
            // points.
            foreach (var settings in group.Element.Elements("criterion"))
            {
                var criterion = (ICriterion)Activator.CreateInstance(Type.GetType((string)settings.Attribute("type"), true));
                criterion.Load(settings);
                if (!criterion.IsMatch(principal, new HttpContextWrapper(HttpContext.Current))) return false;
            }
            return true;
        }
    }
}

namespace EPiServer.Web.Mvc.VisitorGroups
{
    public class DojoWidgetAttribute : Attribute
    {
        public Type SelectionFactoryType { get; set; }
        public string AdditionalOptions { get; set; }
    }

    /// <summary>
    /// Offers the values of an enum to the editor.
    /// </summary>
    public class EnumSelectionFactory
    {
    }
}
