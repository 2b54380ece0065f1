/*
 * Extends ObservableCollection so bulk edits can run with change notifications silenced, and so
 * each WPF listener is notified on its own dispatcher thread. The bulk methods take a snapshot of
 * the current handlers, unsubscribe all of them, run the Clear and Add calls, then subscribe them
 * again; AddCollection then raises a single Reset. Every Add and Clear goes through
 * OnCollectionChanged, which reads the same overridden event, so handlers that are detached at the
 * time hear nothing of those edits.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Threading;

namespace BaseConnectionModule.BusinessObjects.Connectors
{
    #region Define public class ObservableCollectionEx
    /// <summary>
    /// ObservableCollectionEx
    /// </summary>
    [Serializable]
    public class ObservableCollectionEx<T> : ObservableCollection<T>
    {
        #region Override Base Method
        /// <summary>
        /// Overriding the event gives this class its own handler field, the one that
        /// OnCollectionChanged reads; NonSerialized keeps subscribers out of the serialized
        /// collection.
        /// </summary>
        [field: NonSerialized]
        public override event NotifyCollectionChangedEventHandler CollectionChanged;
        #endregion

        #region Current Method

        /// <summary>
        /// 添加集合元素
        /// </summary>
        /// <param name="item">集合元素</param>
        public void AddWithoutEvent(T item)
        {
            using (BlockReentrancy())
            {
                //CollectionChanged标识
                NotifyCollectionChangedEventHandler eventHandler = CollectionChanged;

                //保证切实变更
                if (eventHandler == null)
                {
                    // There are no subscribers, so there is nothing to silence and a plain Add is
                    // enough.
                    Add(item);
                    return;
                }

                //事件更改
                Delegate[] invocationList = eventHandler.GetInvocationList();
                //移除所有注册该事件的方法
                foreach (NotifyCollectionChangedEventHandler handler in invocationList)
                    CollectionChanged -= handler;
                //再新增元素
                Add(item);
                //重新注册所有该事件的方法
                foreach (NotifyCollectionChangedEventHandler handler in invocationList)
                    CollectionChanged += handler;
            }
        }

        /// <summary>
        /// 添加集合
        /// </summary>
        /// <param name="items">集合对象</param>
        public void AddCollection(ObservableCollection<T> items)
        {
            using (BlockReentrancy())
            {
                //CollectionChanged标识
                NotifyCollectionChangedEventHandler eventHandler = CollectionChanged;

                //保证切实变更
                if (eventHandler == null)
                {
                    // This replaces the contents rather than appending to them: existing items are
                    // cleared first. The items argument must be non-null.
                    Clear();
                    foreach (T item in items)
                        Add(item);
                    return;
                }

                //事件更改
                Delegate[] invocationList = eventHandler.GetInvocationList();
                //移除所有注册该事件的方法
                foreach (NotifyCollectionChangedEventHandler handler in invocationList)
                    CollectionChanged -= handler;
                //再新增元素
                Clear();
                foreach (T item in items)
                    Add(item);
                //重新注册所有该事件的方法
                foreach (NotifyCollectionChangedEventHandler handler in invocationList)
                    CollectionChanged += handler;
                // A single Reset after resubscribing tells listeners to reload the whole list
                // instead of handling one event per change. For example, loading 500 items sends
                // one notification instead of 501 (one Clear plus 500 Adds).
                CollectionChangedCell();
            }
        }

        /// <summary>
        /// 更新集合元素
        /// </summary>
        /// <param name="items">集合对象</param>
        public void AddByUpDateWithoutEvent(ObservableCollection<T> items)
        {
            using (BlockReentrancy())
            {
                //CollectionChanged标识
                NotifyCollectionChangedEventHandler eventHandler = CollectionChanged;

                //保证切实变更
                if (eventHandler == null)
                {
                    Clear();
                    foreach (T item in items)
                        Add(item);
                    return;
                }

                //事件更改
                Delegate[] invocationList = eventHandler.GetInvocationList();
                //移除所有注册该事件的方法
                foreach (NotifyCollectionChangedEventHandler handler in invocationList)
                    CollectionChanged -= handler;
                //再新增元素
                Clear();
                // This matches AddCollection but raises no final Reset, so listeners learn of the
                // new contents only through a later notification such as CollectionChangedCell.
                foreach (T item in items)
                    Add(item);
                //重新注册所有该事件的方法
                foreach (NotifyCollectionChangedEventHandler handler in invocationList)
                    CollectionChanged += handler;
            }
        }

        /// <summary>
        /// CollectionChanged
        /// </summary>
        public void CollectionChangedCell()
        {
            // This is public so callers can force a full refresh after silent edits such as
            // AddWithoutEvent.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            //阻止对NotifyCollectionChanged事件的冲突回收调用
            using (BlockReentrancy())
            {
                NotifyCollectionChangedEventHandler eventHandler = CollectionChanged;
                if (eventHandler == null)
                    return;

                //路由事件改变所有列表
                Delegate[] invocationList = eventHandler.GetInvocationList();
                for (int index = 0; index < invocationList.Length; ++index)
                {
                    NotifyCollectionChangedEventHandler handler = (NotifyCollectionChangedEventHandler)invocationList[index];
                    // Target is null for static handlers and is not a DispatcherObject for plain
                    // objects; both cases are called directly on the current thread.
                    var dpObject = handler.Target as DispatcherObject;

                    if (dpObject == null || dpObject.CheckAccess())
                    {
                        handler(this, e);
                    }
                    else
                    {
                        // Invoke blocks until the handler has run on the thread that owns the
                        // target, so the next handler is reached only afterwards. DataBind
                        // priority queues it alongside binding work.
                        dpObject.Dispatcher.Invoke(DispatcherPriority.DataBind, handler, this, new object[] { e });
                    }
                }
            }
        }
        #endregion
    }
    #endregion
}
