/*
 * Defines a mobile button component and a detail view item that renders it with a fixed "Click
 * me!" label.
 */
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Mobile.MobileModel;
using System;
using System.Collections.Generic;

namespace MySolution.Module.Mobile
{
    public class SimpleButton : TitledComponent
    {
        public SimpleButton()
        {
            // The type string selects the client-side widget that renders this component.
            Type = "simpleButton";
        }
    }

    [ViewItem(typeof(IModelButtonDetailViewItemMobile))]
    public class ButtonDetailViewItemMobile : DevExpress.ExpressApp.Editors.ViewItem
    {
        protected override object CreateControlCore()
        {
            SimpleButton control = new SimpleButton();
            ((IDictionary<string, object>)control)["text"] = "Click me!";
            return control;
        }
        /// <summary>
        /// The model's Id becomes this item's id.
        /// </summary>
        public ButtonDetailViewItemMobile(IModelViewItem model, Type objectType) : base(objectType, model.Id) {
        }
    }
}
