/*
 * Base class for the content of a connection layout tab: subclasses must fill the viewer border
 * and the control scroll viewer, while the other hooks do nothing by default and GetViewer returns
 * null. New instances start with the ZAKL_PROSTE connection shape.
 */
using BaseConnectionModule.Enums;
using System.Windows;
using System.Windows.Controls;

namespace BaseConnectionModule.CommonControls.BaseLayouts
{
	public abstract class LayoutContent : ISelectable, IViewerGetable
	{
		public ConnectionShapeEnum _connectionShape;

		public abstract void InitializeViewer(Border viewerPanel);

		public abstract void InitializeControl(ScrollViewer controlPanel);

		//Метод, который инициализирует слои компонента после изменения иентификатора сечения
		public virtual void LayoutDataContextChanged(object sender,
			DependencyPropertyChangedEventArgs e, Border viewerPanel,
			ScrollViewer controlsPanel)
		{
		}

		//Метод, который отрабатывает, когда вкладка выбрана
		public virtual void Selected()
		{
		}

		public virtual UserControl GetViewer()
		{
			return null;
		}

		public ConnectionShapeEnum ConnectionShape { get => _connectionShape; set => _connectionShape = value; }

		//Устанавливает фон вкладок в красный цвет
		public virtual void SetBackgroundColor(ScrollViewer controlPanel)
		{
			TabControl parentTabControl = null;
			// Does nothing unless the panel directly holds a TabControl; each item is cast to
			// TabItem, so any other item type throws InvalidCastException.
			if (controlPanel.Content is TabControl parentTabControl1)
				parentTabControl = parentTabControl1;
			else
				return;

			for (int i = 0; i < parentTabControl.Items.Count; i++)
			{
				((TabItem)parentTabControl.Items[i]).Background = System.Windows.Media.Brushes.Red;
			}
		}

		protected LayoutContent()
		{
			_connectionShape = ConnectionShapeEnum.ZAKL_PROSTE;
		}
	}
}
