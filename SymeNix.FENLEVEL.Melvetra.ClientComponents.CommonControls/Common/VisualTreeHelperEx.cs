/*
 * Static helpers that walk the WPF element tree: FindVisualChildren lazily yields all typed
 * descendants, FindChild stops at the first, and FindAnchestor climbs upward.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Common
{
    public static class VisualTreeHelperEx
    {
        /// <summary>Every visual descendant of type T, depth first.</summary>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
                yield break;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                var typed = child as T;
                if (typed != null)
                    yield return typed;
                // A matching child is yielded before its own descendants, and the walk still
                // descends into it, so nested matches are returned too.
                foreach (var descendant in FindVisualChildren<T>(child))
                    yield return descendant;
            }
        }

        /// <summary>The first visual descendant of type T, or null.</summary>
        public static T FindChild<T>(DependencyObject parent) where T : DependencyObject
        {
            // The sequence is lazy, so returning here ends the walk at the first match.
            foreach (var child in FindVisualChildren<T>(parent))
                return child;
            return null;
        }

        /// <summary>The element itself or its nearest visual ancestor of type T; null if none.</summary>
        public static T FindAnchestor<T>(DependencyObject current) where T : DependencyObject
        {
            while (current != null)
            {
                var typed = current as T;
                if (typed != null)
                    return typed;
                // An element that is not a Visual has no visual parent, so the logical parent is
                // followed instead.
                current = current is Visual ? VisualTreeHelper.GetParent(current) : LogicalTreeHelper.GetParent(current);
            }
            return null;
        }
    }
}
