using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using WPFLocalizeExtension.Engine;
using System.Windows.Forms;
using System;
using System.Windows.Interop;
using Telerik.Windows.Controls;

namespace ZalleRex.GUI.Utility
{
    public static class ControlExtension
    {
        /// <summary>
        /// Recursively searches parent till parent of specified type found or no parent
        /// </summary>
        /// <typeparam name="T">Type of requered parent</typeparam>
        /// <param name="child">Start point</param>
        /// <param name="parentName">Optional name of parent to find</param>
        /// <returns></returns>
        public static T FindParent<T>(this DependencyObject child, string? parentName = null) where T : DependencyObject
        {
            //get parent item
            if (child == null) return null;
            // VisualTreeHelper.GetParent throws for objects that are neither Visual nor Visual3D,
            // so those end the search with null instead.
            if (child is not Visual && child is not Visual3D) return null;
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);

            //check if the parent matches the type we're looking for
            if (parentObject is T parent)
            {
                if (!string.IsNullOrEmpty(parentName))
                {
                    if (parent is FrameworkElement frameworkElement && frameworkElement.Name == parentName)
                    {
                        return parent;
                    }

                    // A parent of the right type but the wrong name does not stop the search, so
                    // the nearest ancestor matching both type and name is returned.
                    return FindParent<T>(parent, parentName);
                    //else use recursion to until correct parentName is reached
                }

                return parent;
                //if there's no parentName then return the parent as T
            }

            // At the root the parent is null, and the null check above ends the recursion.
            return FindParent<T>(parentObject, parentName);
            //use recursion to proceed with next level
        }
    }
}
