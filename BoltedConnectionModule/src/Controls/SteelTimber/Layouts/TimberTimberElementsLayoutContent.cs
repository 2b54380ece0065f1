/*
 * Builds the editing page for a connection of two timber elements. The constructor creates the
 * forms, InitializeControl places them on four tabs (general data, element 1, element 2, amending
 * factors), and InitializeViewer creates the drawing. LayoutDataContextChanged then binds a
 * TimberTimberData to these controls and subscribes to both elements' property changes, so that a
 * change of L updates the length validators. The viewer field is assigned only in InitializeViewer
 * but is dereferenced in LayoutDataContextChanged, so the viewer must be initialized before data
 * arrives. Opening the page or switching tabs refreshes the length combo boxes from their
 * bindings.
 */
using System.Windows.Controls;
using System.Windows;
using BaseConnectionModule.Resources;
using BaseConnectionModule.CommonControls.ElementEditors;
using BaseConnectionModule.CommonControls.ElementControls;
using BaseConnectionModule.CommonControls.BaseLayouts;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Elements;
using BoltedConnectionModule.Controls.Viewers;

namespace BoltedConnectionModule.Controls.SteelTimber.Layouts
{
    public class TimberTimberElementsLayoutContent : LayoutContent
    {
        private ProsteElementsGeneralForm prosteElementsGeneralControl;
        private TimberElementForm timberElement1;
        private TimberElementForm timberElement2;
        private TimberTimberAmendingFactors amendingFactors;
        private TabControl connTabControl;
        /// <summary>
        /// Drawing control returned by GetViewer. It stays null until InitializeViewer creates one
        /// for the ZAKL_PROSTE shape.
        /// </summary>
        private UserControl viewer;

        /// <summary>
        /// Инициализация вида   
        /// </summary>
        /// <param name="viewerPanel">Контейнер для разметки</param>
        public override void InitializeControl(ScrollViewer viewerPanel)
        {
            TabItem prosteTabItem = new TabItem();
            prosteTabItem.Header = ElementControls.General;
            connTabControl.Items.Add(prosteTabItem);
            prosteTabItem.Content = prosteElementsGeneralControl;
            prosteElementsGeneralControl.ChangeDescForWood();
            TabItem prosteElement1TabItem = new TabItem();
            prosteElement1TabItem.Header = ElementControls.Element1;
            TabItem prosteElement2TabItem = new TabItem();
            prosteElement2TabItem.Header = ElementControls.Element2;
            connTabControl.Items.Add(prosteElement1TabItem);
            connTabControl.Items.Add(prosteElement2TabItem);
            // Both length validators start with 1 as their comparison value.
            // LayoutDataContextChanged replaces it with the other element's L once data is bound.
            timberElement1.InitLValidator(1);
            timberElement2.InitLValidator(1);
            // Only the second element's form shows element stress.
            timberElement2.ShowElementStress = true;
            prosteElement1TabItem.Content = timberElement1;
            prosteElement2TabItem.Content = timberElement2;

            TabItem amendingTabItem = new TabItem();
            amendingTabItem.Header = ElementControls.Amendings;
            connTabControl.Items.Add(amendingTabItem);
            amendingTabItem.Content = amendingFactors;

            viewerPanel.Content = connTabControl;
            // When the newly selected tab holds an element form, its LCMBO selection is reread
            // from the bound source, so the combo box reflects values changed while another tab
            // was open.
            connTabControl.SelectionChanged += delegate
            {
                if ((connTabControl.SelectedItem != null) && ((TabItem)connTabControl.SelectedItem).Content == timberElement1)
                {
                    timberElement1.LCMBO.GetBindingExpression(ComboBox.SelectedItemProperty).UpdateTarget();
                }
                if ((connTabControl.SelectedItem != null) && ((TabItem)connTabControl.SelectedItem).Content == timberElement2)
                {
                    timberElement2.LCMBO.GetBindingExpression(ComboBox.SelectedItemProperty).UpdateTarget();
                }
            };
        }

        /// <summary>
        /// Иницилизация вида прорисовки соединения   
        /// </summary>
        /// <param name="viewerPanel">Контейнер для прорисовки</param>
        public override void InitializeViewer(Border viewerPanel)
        {
            // For any shape other than ZAKL_PROSTE, no new viewer is created, and the previously
            // stored viewer (null on the first call) is reattached below.
            viewerPanel.Child = null;

            if (ConnectionShape == BaseConnectionModule.Enums.ConnectionShapeEnum.ZAKL_PROSTE)
            {
                Straight2JoinViewer joinViewer;
                joinViewer = new Straight2JoinViewer();
                viewer = joinViewer;

                // Configured as a bolt drawing with no menu or load display, dimensions shown as
                // symbols and element 1 described as timber. ViewerLogicStraight2Bar receives the
                // viewer it drives.
                joinViewer.DrawConnector = BaseConnectionModule.ViewerElements.Entity.DrawConnectorEnum.Bolt;
                joinViewer.VisibleMenu = false;
                joinViewer.VisibleLoad = false;
                joinViewer.VisibleDimensionAsSymbol = true;
                joinViewer.SetDescriptionElement = DescriptionElementEnum.E1Timber;
                joinViewer.ViewerLogic = new Viewers.Logic.ViewerLogicStraight2Bar(joinViewer);
            }

            viewerPanel.Child = viewer;
        }

        /// <summary>
        /// Привязка данных соединения к элементам управления
        /// </summary>
        public override void LayoutDataContextChanged(object sender, DependencyPropertyChangedEventArgs e, Border viewerPanel, ScrollViewer controlsPanel)
        {
            TimberTimberData connData = e.NewValue as TimberTimberData;

            // Привязка данных к вью
            if (connData != null)
            {
                // Data with any element count other than two is ignored, which leaves the earlier
                // bindings in place.
                if (connData.Elements != null && connData.Elements.Count == 2)
                {
                    viewer.DataContext = connData;

                    // Привязка общих данных
                    prosteElementsGeneralControl.DataContext = connData.GeneralElementInformation;

                    Element oneElement = connData.Elements[0];
                    timberElement1.DataContext = oneElement;
                    // Removing the handler before adding it keeps exactly one subscription when
                    // the same element is bound again, so a change of L does not run the handler
                    // twice.
                    oneElement.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnElementPropertyChanged);
                    oneElement.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnElementPropertyChanged);

                    Element twoElement = connData.Elements[1];
                    timberElement2.DataContext = twoElement;
                    twoElement.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnElementPropertyChanged);
                    twoElement.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnElementPropertyChanged);

                    // Иницилизация валидатора
                    timberElement1.InitLValidator(twoElement.L);
                    timberElement2.InitLValidator(oneElement.L);

                    amendingFactors.DataContext = connData;
                }
            }
            else
            {
                // A null value, or any value that is not TimberTimberData (the as-cast yields
                // null), clears every binding.
                viewer.DataContext = null;
                prosteElementsGeneralControl.DataContext = null;
                timberElement1.DataContext = null;
                timberElement2.DataContext = null;
                amendingFactors.DataContext = null;
            }
        }

        private void OnElementPropertyChanged(object sndr, System.ComponentModel.PropertyChangedEventArgs arg)
        {
            // Only changes of L matter; other property changes are ignored.
            if (arg.PropertyName == "L")
            {
                // ElementIndex is compared as a string. The index "1" updates the first form's
                // validator with that element's own L, and any other index updates the second
                // form's validator.
                BaseTimberElement simpleOneElem = sndr as BaseTimberElement;

                if (simpleOneElem.ElementIndex == "1")
                {
                    timberElement1.LValidator.ValueToCompare = simpleOneElem.L;
                }
                else
                {
                    timberElement2.LValidator.ValueToCompare = simpleOneElem.L;
                }
            }
        }

        /// <summary>
        /// Действия при открытии страницы редактирования
        /// </summary>
        public override void Selected()
        {
            // Each time the page opens, the combo selections are reread from the bound elements
            // and the combo boxes are rebound.
            timberElement1.LCMBO.GetBindingExpression(ComboBox.SelectedItemProperty).UpdateTarget();
            timberElement2.LCMBO.GetBindingExpression(ComboBox.SelectedItemProperty).UpdateTarget();
            timberElement1.RebindComboboxes();
            timberElement2.RebindComboboxes();
        }

        /// <summary>
        /// Возвращает вид прорисовки соединения
        /// </summary>
        public override UserControl GetViewer()
        {
            return viewer;
        }


        /// <summary>
        /// InitializeControl only arranges these instances on tabs, so they must exist before it
        /// runs.
        /// </summary>
        public TimberTimberElementsLayoutContent()
        {
            prosteElementsGeneralControl = new ProsteElementsGeneralForm();
            timberElement1 = new TimberElementForm("1");
            timberElement2 = new TimberElementForm("2");
            amendingFactors = new TimberTimberAmendingFactors();
            connTabControl = new TabControl();
        }
    }
}
