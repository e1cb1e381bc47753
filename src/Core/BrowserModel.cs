/*
 * Holds the browser chosen in the editor for the browser criterion, offered as a dropdown built
 * from the enum; Copy returns a shallow copy.
 */
using EPiServer.Personalization.VisitorGroups;
using EPiServer.Web.Mvc.VisitorGroups;

namespace EPiServer.MobilePack.Core
{
    public class BrowserModel : CriterionModelBase
    {

        [DojoWidget(SelectionFactoryType = typeof(EnumSelectionFactory),
              AdditionalOptions = "{ selectOnClick: true }")]
        public BrowserType Browser { get; set; }

        public override ICriterionModel Copy()
        {
            return ShallowCopy();
        }

    }
}
