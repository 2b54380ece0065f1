/*
 * Shows one bolt class as a row with a name label and a "used" check box, and reports toggles of
 * that box to subscribers along with the bolt class the row stands for. The Used setter writes the
 * box without raising that report by switching off a shared flag that the check-box handler reads.
 * Subscribers attach through a custom event whose add and remove swap the delegate field without
 * locks.
 */
using DALite;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;





namespace WoodConnections.Controls
{
	public partial class BoltsClassControl : UserControl
	{
		/// <summary>
		/// Receives the bolt class of the row and the check box's new state.
		/// </summary>
		public delegate void UsedCheckBoxChecked(BoltClass currentClass, bool selected);
		private BoltClass _currentClass;
		private BoltsClassControl.UsedCheckBoxChecked OnCheckBoxCheckedEvent;
		/// <summary>
		/// True when toggles of the box should be reported; false only while the Used setter writes
		/// the box.
		/// </summary>
		private bool bSignalCheck;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
		public BoltsClassControl()
		{
			this.InitializeComponent();
			// Unchecking the box runs _USED_Checked, which passes the new state on unless
			// reporting is switched off.
			this.USED.Unchecked += new RoutedEventHandler(this._USED_Checked);
			this.bSignalCheck = true;
		}
		public bool? Used
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			
			get
			{
				return this.USED.IsChecked;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			
			set
			{
				// Clearing the flag first keeps the handler from reporting this change made from
				// code; it is set back to true right after the write.
				this.bSignalCheck = false;
				this.USED.IsChecked = value;
				this.bSignalCheck = true;
			}
		}
		public string ClassName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			
			get
			{
				return this.CLASS_NAME.Text;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			
			set
			{
				this.CLASS_NAME.Text = value;
			}
		}
		public BoltClass CurrentClass
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			
			get
			{
				return this._currentClass;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			
			set
			{
				// The value is only stored here and handed back in the event; the control does not
				// read it otherwise.
				this._currentClass = value;
			}
		}
		public event BoltsClassControl.UsedCheckBoxChecked OnCheckBoxChecked
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			add
			{
				BoltsClassControl.UsedCheckBoxChecked usedCheckBoxChecked = this.OnCheckBoxCheckedEvent;
				BoltsClassControl.UsedCheckBoxChecked usedCheckBoxChecked2;
				do
				{
					usedCheckBoxChecked2 = usedCheckBoxChecked;
					// Retries until no other thread replaced the delegate between the read and the
					// exchange, so a concurrent add is not lost.
					usedCheckBoxChecked = System.Threading.Interlocked.CompareExchange<BoltsClassControl.UsedCheckBoxChecked>(ref this.OnCheckBoxCheckedEvent, (BoltsClassControl.UsedCheckBoxChecked)System.Delegate.Combine(usedCheckBoxChecked2, value), usedCheckBoxChecked);
				}
				while (usedCheckBoxChecked != usedCheckBoxChecked2);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			
			remove
			{
				BoltsClassControl.UsedCheckBoxChecked usedCheckBoxChecked = this.OnCheckBoxCheckedEvent;
				BoltsClassControl.UsedCheckBoxChecked usedCheckBoxChecked2;
				do
				{
					usedCheckBoxChecked2 = usedCheckBoxChecked;
					usedCheckBoxChecked = System.Threading.Interlocked.CompareExchange<BoltsClassControl.UsedCheckBoxChecked>(ref this.OnCheckBoxCheckedEvent, (BoltsClassControl.UsedCheckBoxChecked)System.Delegate.Remove(usedCheckBoxChecked2, value), usedCheckBoxChecked);
				}
				while (usedCheckBoxChecked != usedCheckBoxChecked2);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		private void _USED_Checked(object sender, RoutedEventArgs e)
		{
            if (bSignalCheck)
            {
                // With no subscribers the field is null, and invoking it would throw.
                if (this.OnCheckBoxCheckedEvent != null)
                {
                    this.OnCheckBoxCheckedEvent(this.CurrentClass, this.USED.IsChecked.Value);
                }
            }
		}
    }
}
