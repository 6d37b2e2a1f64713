/*
 * Maps integer popup ids to popup classes and builds instances by reflection. The single factory
 * is created on the first Get call, registering FMMultiLevelList as id 0 and FMCompletionList as
 * id 1; Get then looks up the type and invokes its (double, double, bool) constructor with x, y
 * and desconly.
 */
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using System;
using System.Collections;

namespace FMWpfControls
{
    public class PopupFactory
    {
        private static PopupFactory m_fmPopupFactory = null;
        private Hashtable m_classMappings;                

        private PopupFactory()
        {
            int counter = 0;
            this.m_classMappings = new Hashtable();

            // Register the popup classes with a popup id, then
            // use PopupFactory.Get(...) to create an instance.
            registerProduct(counter, typeof(FMMultiLevelList));
            registerProduct(++counter, typeof(FMCompletionList));
        }

        private void registerProduct(int productId, Type productClass)
        {
            this.m_classMappings.Add(productId, productClass);
        }

        public static FMPopupMenu Get(int popuptype, double x, double y, bool desconly)
        {
            if (null == PopupFactory.m_fmPopupFactory)
            {
                PopupFactory.m_fmPopupFactory = new PopupFactory();
            }            
            // An unregistered id yields null from the Hashtable, and CreateInstance then throws.
            Type theClass = ((Type) PopupFactory.m_fmPopupFactory.m_classMappings[popuptype]);            
            object[] args = { x, y, desconly };
            return (FMPopupMenu)Activator.CreateInstance(theClass, args);
        }
    }
}
