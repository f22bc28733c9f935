// Part of the screen: the renderers the Android head registered ([assembly: ExportRenderer]) are made for the elements
// shown, and a tap reaches them as Android delivers it: a touch down, then up.
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Views;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Maps.Android;

namespace Xamarin.Forms.Platform.Android
{
    public static partial class Screen
    {
        static readonly ConditionalWeakTable<VisualElement, IVisualElementRenderer> renderers = new ConditionalWeakTable<VisualElement, IVisualElementRenderer>();
        static readonly ConditionalWeakTable<GoogleMap, Tuple<Marker, global::Android.Views.View>> infoWindows = new ConditionalWeakTable<GoogleMap, Tuple<Marker, global::Android.Views.View>>();

        /// <summary>The renderer registered for the element, made once per element; null when none is registered.</summary>
        public static IVisualElementRenderer RendererFor(VisualElement element)
        {
            if (renderers.TryGetValue(element, out var renderer))
                return renderer;
            var type = Registrar.Registered.GetHandlerType(element.GetType(), VisualOf(element));
            if (type == null || !typeof(IVisualElementRenderer).IsAssignableFrom(type))
                return null;
            renderer = (IVisualElementRenderer)Activator.CreateInstance(type, Forms.Context ?? global::Android.App.Application.Context);
            renderers.Add(element, renderer);
            renderer.SetElement(element);
            return renderer;
        }

        /// <summary>The element's effective Visual (Material, Default): its own, else its nearest parent's.</summary>
        static Type VisualOf(Element element)
        {
            for (; element != null; element = element.Parent)
                if (element is VisualElement visual && visual.Visual != VisualMarker.MatchParent)
                    return visual.Visual.GetType();
            return null;
        }

        static Action RendererTap(View view, Action forms)
        {
            var renderer = RendererFor(view);
            if (renderer == null)
                return null;
            return () =>
            {
                // A touch the renderer's listeners leave unhandled is a tap for Forms.
                bool down = renderer.View.PerformTouch(MotionEventActions.Down);
                bool up = renderer.View.PerformTouch(MotionEventActions.Up);
                if (!down && !up)
                    forms?.Invoke();
            };
        }

        /// <summary>
        /// A map shows the markers its renderer drew (or, without a renderer, its pins): a tap on a marker opens its
        /// info window, a tap on the window clicks it.
        /// </summary>
        static Item MapLines(Element element)
        {
            if (!(element is Map map))
                return null;
            var item = Add(map, "map");
            var google = (RendererFor(map) as MapRenderer)?.ReadyMap;
            depth++;
            if (google == null)
                foreach (var pin in map.Pins)
                    Add(pin, "pin " + pin.Label);
            else
                foreach (var marker in google.Markers.ToList())
                {
                    Add(marker, "marker " + marker.Title, tap: () =>
                    {
                        infoWindows.AddOrUpdate(google, Tuple.Create(marker, google.ShowInfoWindow(marker)));
                    });
                    if (infoWindows.TryGetValue(google, out var open) && open.Item1 == marker)
                    {
                        depth++;
                        Add(marker, "info window " + marker.Title, tap: () => google.PerformInfoWindowClick(marker));
                        foreach (var text in open.Item2?.FoundViews.OfType<global::Android.Widget.TextView>() ?? Enumerable.Empty<global::Android.Widget.TextView>())
                            Add(text, text.Text);
                        depth--;
                    }
                }
            depth--;
            return item;
        }
    }
}
