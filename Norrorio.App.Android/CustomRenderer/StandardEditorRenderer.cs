/*
 * Renders a StandardEditor with a GradientDrawable background whose fill, corner radius and border
 * come from the element, and applies the element's padding. The drawable is built when the native
 * control is created, and rebuilt when the corner radius, border thickness, border color or
 * background color changes. Each rebuild also reapplies the padding.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Widget;
using Norrorio.App.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using System.ComponentModel;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Norrorio.App.Controls.StandardEditor), typeof(Norrorio.App.Droid.CustomRenderer.StandardEditorRenderer))]

namespace Norrorio.App.Droid.CustomRenderer;

public class StandardEditorRenderer : EditorRenderer
{
    public StandardEditorRenderer(Context context) : base(context)
    {
    }

    public StandardEditor ElementV2 => Element as StandardEditor;

    /// <summary>
    /// The base result is not yet in Control, so it is styled through the overload that takes it.
    /// </summary>
    protected override FormsEditText CreateNativeControl()
    {
        var editText = base.CreateNativeControl();

        UpdateBackground(editText);

        return editText;
    }

    protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == StandardEditor.CornerRadiusProperty.PropertyName)
            UpdateBackground();
        else if (e.PropertyName == StandardEditor.BorderThicknessProperty.PropertyName)
            UpdateBackground();
        else if (e.PropertyName == StandardEditor.BorderColorProperty.PropertyName)
            UpdateBackground();

        base.OnElementPropertyChanged(sender, e);
    }

    /// <summary>
    /// Color changes go through the full rebuild, because the fill belongs to the drawable.
    /// </summary>
    protected override void UpdateBackgroundColor()
    {
        UpdateBackground();
    }

    /// <summary>
    /// Converts units to pixels and truncates stroke and padding to int. For example, padding 10 at
    /// density 2.625 gives 26.25, so 26 px. Returns early while no control exists.
    /// </summary>
    protected void UpdateBackground(FormsEditText control)
    {
        if (control == null)
            return;
        var background = new GradientDrawable();
        background.SetColor(Element.BackgroundColor.ToAndroid());
        background.SetCornerRadius(Context.ToPixels(ElementV2.CornerRadius));
        background.SetStroke((int)Context.ToPixels(ElementV2.BorderThickness), ElementV2.BorderColor.ToAndroid());
        control.SetBackground(background);

        int top = (int)Context.ToPixels(ElementV2.Padding.Top);
        int bottom = (int)Context.ToPixels(ElementV2.Padding.Bottom);
        int left = (int)Context.ToPixels(ElementV2.Padding.Left);
        int right = (int)Context.ToPixels(ElementV2.Padding.Right);
        control.SetPadding(left, top, right, bottom);
    }

    protected override void UpdateBackground()
    {
        UpdateBackground(Control);
    }
}
