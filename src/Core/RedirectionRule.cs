/*
 * Persists redirection rules in a dynamic data store; each rule ties a source page GUID and a
 * visitor group name to a destination page GUID. Every method gets the store first and creates it
 * when it is absent. LoadForPage returns all rules whose source is the given page, and UpdateRules
 * changes the first rule found for a page and group or makes a new one, so saving twice for the
 * same group does not add a second rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EPiServer.Data;
using EPiServer.Core;
using EPiServer.Data.Dynamic;

namespace EPiServer.MobilePack.Core
{
    [EPiServerDataStoreAttribute( AutomaticallyRemapStore = true ) ]
    public class RedirectionRule : IDynamicData
    {
        

        public Identity Id { get; set; }
        public Guid SourcePage { get; set; }
        public string VisitorGroup { get; set; }
        public Guid DestinationPage { get; set; }

        private static DynamicDataStore GetStore()
        {

            var store = DynamicDataStoreFactory.Instance.GetStore(typeof(RedirectionRule));
            if (store == null)
                store = DynamicDataStoreFactory.Instance.CreateStore(typeof(RedirectionRule));

            return store;
        }

        public static List<RedirectionRule> LoadForPage(PageData page) 
        {
            var store = GetStore();

            var rules = from r in store.Items<RedirectionRule>()
                        where page.PageGuid == r.SourcePage 
                        select r;

            return rules.ToList();
        }

        public static void DeleteRule(Identity r)
        {
            var store = GetStore();
            store.Delete(r);            
        }

        public static void UpdateRules(PageData page, string Group, PageReference Destination) 
        {
            var store = GetStore();

            var rule = (from r in store.Items<RedirectionRule>()
                         where page.PageGuid == r.SourcePage
                         && r.VisitorGroup == Group
                         select r).FirstOrDefault();

            // With no rule yet for this page and group, a new one gets a fresh identity, and Save
            // then inserts it instead of updating.
            if (rule == null)
            {
                rule = new RedirectionRule
                           {
                               Id = Identity.NewIdentity(),
                               SourcePage = page.PageGuid,
                               VisitorGroup = Group
                           };
            }

            // The destination is kept as its GUID, so the rule still points at the page if it
            // moves.
            rule.DestinationPage = DataFactory.Instance.GetPage(Destination).PageGuid;
            store.Save(rule);
        }

    }
}
