using System;

using System.Windows.Controls;
using System.Windows.Data;
using System.Windows;

using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Converters;
using TrussConnectionModule.BusinessObjects.Elements;
using BoltedConnectionModule.BusinessObjects;
using TrussConnectionModule.BusinessObjects;

namespace BoltedConnectionModule.Controls.Viewers.Logic
{
    public class ViewerLogic
    {
        protected UserControl _viewerControl;
        public string E1_description { get; set; }

        public ViewerLogic(UserControl control)
        {
            _viewerControl = control;

            this.E1_description = BaseConnectionModule.Resources.ViewerString.Opis_E1_drewno;

        }


        public virtual void DataContextChanged(ConnectionData data)
        {

        }

        /// <summary>
        /// Binds a dependency property of the viewer control to a path on the given source object,
        /// or to the object itself when no path is given; the control's own data context is not
        /// used as the source.
        /// </summary>
        protected void bindingProperty<T>(T source,
                                          IValueConverter converter,
                                          DependencyProperty propertySource,
                                          String propertyStringTarget = null)
        {
            Binding binding = new Binding(propertyStringTarget);
            binding.Source = source;
            // A null converter leaves the binding without a converter, so the source value is
            // passed through as is.
            if (converter != null)
            {
                binding.Converter = converter;
            }
            // Setting a binding on a property that already has one replaces it, so calling this
            // again on each data change rebinds rather than stacks.
            _viewerControl.SetBinding(propertySource, binding);

        }

    }
}
