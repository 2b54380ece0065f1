/*
 * A serializable base connector that carries an OnConnectorParameterChanged subscription list,
 * which several threads can change without a lock by using compare-and-swap. It also offers a
 * virtual GetObjectData hook through which derived types can supply serialized data.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Threading;

namespace BaseConnectionModule.BusinessObjects.Connectors
{
	[Serializable]
	public class Connector : NotifyObject, ISerializable
	{
		public delegate void ConnectionParameterChangedEventHandler(object sender, EventArgs e);

		/// <summary>
		/// The backing field holds the combined delegate list and is null while no handler is
		/// attached.
		/// </summary>
		private ConnectionParameterChangedEventHandler OnConnectorParameterChangedEvent;
		public event ConnectionParameterChangedEventHandler OnConnectorParameterChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// Each attempt takes a snapshot of the list, combines it with the new handler, and
				// publishes the result only if the field still equals the snapshot.
				// CompareExchange returns the value it found there, so if another thread changed
				// the field in between, the loop retries against that newer list and neither
				// thread's handler is lost.
				ConnectionParameterChangedEventHandler onConnectorParameterChanged = OnConnectorParameterChangedEvent;
				ConnectionParameterChangedEventHandler onConnectorParameterChanged2;
				do
				{
					onConnectorParameterChanged2 = onConnectorParameterChanged;
					ConnectionParameterChangedEventHandler value2 = (ConnectionParameterChangedEventHandler)Delegate.Combine(onConnectorParameterChanged2, value);
					onConnectorParameterChanged = Interlocked.CompareExchange(ref OnConnectorParameterChangedEvent, value2, onConnectorParameterChanged2);
				}
				while ((object)onConnectorParameterChanged != onConnectorParameterChanged2);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				ConnectionParameterChangedEventHandler onConnectorParameterChanged = OnConnectorParameterChangedEvent;
				ConnectionParameterChangedEventHandler onConnectorParameterChanged2;
				do
				{
					onConnectorParameterChanged2 = onConnectorParameterChanged;
					// If value is not in the list, Delegate.Remove returns the list unchanged, so
					// the exchange still succeeds and the loop ends. Removing the last handler
					// yields null.
					ConnectionParameterChangedEventHandler value2 = (ConnectionParameterChangedEventHandler)Delegate.Remove(onConnectorParameterChanged2, value);
					onConnectorParameterChanged = Interlocked.CompareExchange(ref OnConnectorParameterChangedEvent, value2, onConnectorParameterChanged2);
				}
				while ((object)onConnectorParameterChanged != onConnectorParameterChanged2);
			}
		}

		/// <summary>
		/// With [Serializable] and ISerializable, a formatter calls this method to collect the
		/// object's data. The base class adds nothing to info, and the method is virtual so derived
		/// connectors can write their own values.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		/// <summary>
		/// The constructor does no work, and the event field starts as null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Connector()
		{
		}
	}
}
