// Stand-in for the CMS host's page model.
using System;
using System.Collections.Generic;
using System.Linq;

namespace EPiServer.Core
{
    public class PageData
    {
        internal readonly Dictionary<string, object> Properties = new Dictionary<string, object>();

        public string PageName { get; internal set; }
        public string PageTypeName { get; internal set; }
        public PageReference PageLink { get; internal set; }
        public PageReference ParentLink { get; internal set; }
        public Guid PageGuid { get; internal set; }
        public string LinkURL { get; internal set; }

        /// <summary>
        /// A property of the page, or null when it is not set.
        /// </summary>
        public object this[string name]
        {
            get
            {
                object value;
                if (name == "PageName") return this.PageName;
                this.Properties.TryGetValue(name, out value);
                return value;
            }
        }
    }

    /// <summary>
    /// Names a page by its id.
    /// </summary>
    public class PageReference
    {
        public static readonly PageReference EmptyReference = new PageReference(0);

        private readonly int id;

        private PageReference(int id)
        {
            this.id = id;
        }

        /// <summary>
        /// This stub takes only a plain integer and throws as int.Parse does on anything else;
        /// EPiServer's PageReference.Parse also reads a work id and a provider written after the id
        /// with underscores.
        /// </summary>
        public static PageReference Parse(string s)
        {
            return new PageReference(int.Parse(s));
        }

        public static bool operator ==(PageReference a, PageReference b)
        {
            return Equals(a, b);
        }

        public static bool operator !=(PageReference a, PageReference b)
        {
            return !Equals(a, b);
        }

        public override bool Equals(object obj)
        {
            var other = obj as PageReference;
            return (object)other != null && other.id == this.id;
        }

        public override int GetHashCode()
        {
            return this.id;
        }

        public override string ToString()
        {
            return this.id.ToString();
        }
    }

    public class PermanentPageLinkMap
    {
        public PageReference PageReference { get; internal set; }
    }

    public static class PermanentLinkMapStore
    {
        /// <summary>
        /// The link map of the page with the guid, or null.
        /// </summary>
        public static PermanentPageLinkMap Find(Guid guid)
        {
            var page = DataFactory.Instance.Pages.FirstOrDefault(p => p.PageGuid == guid);
            return page == null ? null : new PermanentPageLinkMap { PageReference = page.PageLink };
        }
    }
}
