// Stands in for Xamarin.Forms.Platform.Android's renderer base classes (IVisualElementRenderer, FormsViewGroup,
// VisualElementRenderer<T>, ViewRenderer<TView,TNativeView>, ElementChangedEventArgs<T>): a renderer is a native
// view kept for one Forms element; the screen makes it and sends it the touches.
using System;
using System.ComponentModel;
using Android.Content;
using Android.Views;
using AView = Android.Views.View;

namespace Xamarin.Forms.Platform.Android
{
    public interface IVisualElementRenderer
    {
        AView View { get; }

        void SetElement(VisualElement element);
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }

        public TElement NewElement { get; }
    }

    public class FormsViewGroup : ViewGroup
    {
        public FormsViewGroup(Context context) : base(context)
        {
        }

        /// <summary>
        /// Lays out nothing here; the real renderers position their child views.
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
        }
    }

    public abstract class VisualElementRenderer<TElement> : FormsViewGroup, IVisualElementRenderer where TElement : VisualElement
    {
        protected VisualElementRenderer(Context context) : base(context)
        {
        }

        public TElement Element { get; private set; }

        AView IVisualElementRenderer.View => this;

        void IVisualElementRenderer.SetElement(VisualElement element) => SetElement((TElement)element);

        public void SetElement(TElement element)
        {
            var oldElement = Element;
            if (oldElement != null)
                oldElement.PropertyChanged -= OnElementPropertyChanged;
            Element = element;
            if (element != null)
                element.PropertyChanged += OnElementPropertyChanged;
            OnElementChanged(new ElementChangedEventArgs<TElement>(oldElement, element));
            if (element != null)
            {
                UpdateBackgroundColor();
                UpdateBackground();
            }
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e)
        {
        }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == VisualElement.BackgroundColorProperty.PropertyName)
                UpdateBackgroundColor();
            else if (e.PropertyName == VisualElement.BackgroundProperty.PropertyName)
                UpdateBackground();
        }

        /// <summary>
        /// Empty here; the real renderer paints BackgroundColor onto the native view.
        /// </summary>
        protected virtual void UpdateBackgroundColor()
        {
        }

        protected virtual void UpdateBackground()
        {
        }
    }

    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : AView
    {
        protected ViewRenderer(Context context) : base(context)
        {
        }

        public TNativeView Control { get; private set; }

        protected virtual TNativeView CreateNativeControl() => default(TNativeView);

        /// <summary>
        /// Only stores the control here; the real one also adds it as the renderer's child view.
        /// </summary>
        protected void SetNativeControl(TNativeView control) => Control = control;

        /// <summary>The native control is made when the first element arrives, before the derived renderer's code runs.</summary>
        protected override void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
            base.OnElementChanged(e);
            // The real ViewRenderer leaves this to derived renderers; here their Control == null
            // checks find it already set.
            if (e.NewElement != null && Control == null)
            {
                var control = CreateNativeControl();
                if (control != null)
                    SetNativeControl(control);
            }
        }
    }
}
