using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace BRINOBEX_Control_Software.Helpers {
    public static class Helper_ViewController {
        // ========== Visual (Render) Tree helpers ==========

        /// <summary>Walk up the Visual Tree to find ancestor of type T (or null).</summary>
        public static T FindVisualParent<T>(DependencyObject child) where T : DependencyObject {
            var parent = VisualTreeHelper.GetParent(child);
            if (parent is null) return null;
            return parent is T t ? t : FindVisualParent<T>(parent);
        }

        /// <summary>Walk up the Logical Tree to find ancestor of type T (or null).</summary>
        public static T FindLogicalParent<T>(DependencyObject child) where T : DependencyObject {
            var parent = LogicalTreeHelper.GetParent(child);
            if (parent is null) return null;
            return parent is T t ? t : FindLogicalParent<T>(parent);
        }

        /// <summary>Depth-first search in the Visual Tree for a child of type T.</summary>
        public static T GetVisualTreeChildOfType<T>(this DependencyObject depObj) where T : DependencyObject {
            if ( depObj is null ) { return null; }

            for ( int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++ ) {
                DependencyObject child = VisualTreeHelper.GetChild(depObj, i);

                if ( child is T t ) { return t; }
                t = child.GetVisualTreeChildOfType<T>();

                if ( t != null ) { return t; }
            }

            return null;
        }

        /// <summary>Breadth-first search in the Visual Tree for a descendant of type T.</summary>
        public static T FindVisualChildren<T>(this DependencyObject parent) where T : DependencyObject {
            if ( parent is null ) { throw new ArgumentNullException(nameof(parent)); }

            var queue = new Queue<DependencyObject>(new[] { parent });

            while ( queue.Any() ) {
                DependencyObject current = queue.Dequeue();
                int childCount = VisualTreeHelper.GetChildrenCount(current);

                for ( int i = 0; i < childCount; i++ ) {
                    DependencyObject child = VisualTreeHelper.GetChild(current, i);
                    if ( child is T t ) { return t; }
                    queue.Enqueue(child);
                }
            }

            return null;
        }

        // ========== Logical Tree helpers ==========

        /// <summary>Breadth-first search in the Logical Tree for a child of type T.</summary>
        public static T FindLogicalChildren<T>(this DependencyObject parent) where T : DependencyObject {
            if ( parent is null ) { throw new ArgumentNullException(nameof(parent)); }

            var queue = new Queue<DependencyObject>(new[] { parent });

            while ( queue.Any() ) {
                DependencyObject current = queue.Dequeue();

                foreach ( DependencyObject child in LogicalTreeHelper.GetChildren(current).OfType<DependencyObject>() ) {
                    if ( child is T t ) { return t; }
                    queue.Enqueue(child);
                }
            }

            return null;
        }
    }
}
