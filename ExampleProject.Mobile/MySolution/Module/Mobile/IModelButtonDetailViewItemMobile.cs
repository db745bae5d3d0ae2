using DevExpress.ExpressApp.Model;

namespace MySolution.Module.Mobile
{
    /// <summary>
    /// The model node of a detail view item that ButtonDetailViewItemMobile renders.
    /// </summary>
    public interface IModelButtonDetailViewItemMobile : IModelViewItem
    {
    }
}
