/*
 * Provides a base for model classes that tell bound controls when a property changes. Subclasses
 * store values through SetProperty, which writes the backing field only when the value differs and
 * then raises PropertyChanged through RaisePropertyChanged. Subscriptions live in one private
 * delegate field that the event's add and remove accessors update without a lock, so handlers
 * added from several threads at once are not lost. The class can also remember one control as its
 * binding target owner.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace IIS7
{
    /// <summary>
    /// 数据绑定基类，用于实现Model的各属性绑定
    /// </summary>
    public class BindingBase : INotifyPropertyChanged
    {
        #region 属性改变机制

        /// <summary>
        /// 委托
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private PropertyChangedEventHandler PropertyChangedDelegate;

        /// <summary>
        /// 事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Lock-free subscribe: combine the handler with a snapshot of the field and publish
            // the result only if the field still equals that snapshot; if another thread changed
            // it in between, CompareExchange returns the newer value and the loop retries from it.
            add
            {
                PropertyChangedEventHandler _currentDelegate = PropertyChangedDelegate;
                PropertyChangedEventHandler _PropertyChangedDelegate;
                do
                {
                    _PropertyChangedDelegate = _currentDelegate;
                    var _newValue = (PropertyChangedEventHandler)Delegate.Combine(_PropertyChangedDelegate, value);
                    _currentDelegate = System.Threading.Interlocked.CompareExchange(ref PropertyChangedDelegate, _newValue, _PropertyChangedDelegate);
                } while (_currentDelegate != _PropertyChangedDelegate);
            }
            // Same retry loop as add, but with Delegate.Remove; removing a handler that is not
            // subscribed leaves the list as it is, and removing the last one sets the field to
            // null.
            remove
            {
                PropertyChangedEventHandler _currentDelegate = PropertyChangedDelegate;
                PropertyChangedEventHandler _PropertyChangedDelegate;
                do
                {
                    _PropertyChangedDelegate = _currentDelegate;
                    var _newValue = (PropertyChangedEventHandler)Delegate.Remove(_PropertyChangedDelegate, value);
                    _currentDelegate = System.Threading.Interlocked.CompareExchange(ref PropertyChangedDelegate, _newValue, _PropertyChangedDelegate);
                } while (_currentDelegate != _PropertyChangedDelegate);
            }
        }

        /// <summary>
        /// 属性修改引发的事件
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChangedDelegate != null)
            {
                PropertyChangedDelegate(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// 修改值并且引发自身的事件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="field"></param>
        /// <param name="newValue"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        protected bool SetProperty<T>(ref T field, T newValue = default(T), string propertyName = default(string))
        {
            // Equal values, such as two equal strings, cause no write and no event, and the false
            // result tells the caller nothing changed.
            if (EqualityComparer<T>.Default.Equals(field, newValue))
            {
                return false;
            }

            field = newValue;
            RaisePropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// 修改值并且引发自身的事件，重载方法
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void RaisePropertyChanged(string propertyName = default(string))
        {
            // Invoking a local copy means a concurrent remove cannot null the delegate between the
            // check and the call; an exception thrown by a handler is swallowed here, and any
            // handlers later in the invocation list are then skipped.
            try
            {
                PropertyChangedEventHandler handler = PropertyChangedDelegate;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            catch { }
        }
        #endregion

        #region 绑定目标所有者
        /// <summary>
        /// 记录绑定的控件
        /// </summary>
        private Control bindTargetOwner = null;

        /// <summary>
        /// Replaces any previously stored owner; passing null clears it.
        /// </summary>
        public void SetBindTargetOwner(Control T)
        {
            this.bindTargetOwner = T;
        }
        #endregion
    }
}
