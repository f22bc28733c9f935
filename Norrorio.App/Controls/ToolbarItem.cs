/*
 * A toolbar item whose IsVisible property shows or hides it by adding it to, or removing it from,
 * its parent ContentPage's ToolbarItems collection. Both edits are queued on the main thread.
 */
using ResourcesApp;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Norrorio.App.Controls
{
    public class ToolbarItem : Xamarin.Forms.ToolbarItem
    {
        /// <summary>
        /// Defaults to true. The changed callback runs only when the value actually changes.
        /// </summary>
        public static readonly BindableProperty IsVisibleProperty =
        BindableProperty.Create(
            propertyName: nameof(IsVisible),
            returnType: typeof(bool),
            declaringType: typeof(ToolbarItem),
            defaultValue: true,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: OnIsVisibleChanged);

        public bool IsVisible
        {
            get { return (bool)GetValue(IsVisibleProperty); }
            set { SetValue(IsVisibleProperty, value); }
        }

        static void OnIsVisibleChanged(BindableObject bindableObject, object oldValue, object newValue)
        {
            var toolbarItem = (ToolbarItem)bindableObject;
            // With no parent yet, the change only updates the stored value and the page collection
            // is left untouched.
            if (toolbarItem == null || toolbarItem.Parent == null)
                return;

            // The parent must be a ContentPage for this cast to succeed.
            var toolbarItems = ((ContentPage)toolbarItem.Parent).ToolbarItems;
            // The Contains check keeps the item from being added twice. It runs in the queued
            // change, so an earlier change still in the queue has been made by then.
            if ((bool)newValue)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (!toolbarItems.Contains(toolbarItem))
                        toolbarItems.Add(toolbarItem);
                });
            }

            else
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Removing an item that is not in the collection leaves the collection
                    // unchanged.
                    toolbarItems.Remove(toolbarItem);
                });
            }
        }
    }
}
