// Stand-in for the ZenterixFX view-model base: property change notification.
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace ZenterixFX.UILibrary.Helper
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Stores the value and raises PropertyChanged with the name of the property that the
        /// expression reads, only when the value changes.
        /// </summary>
        protected void Set<T>(Expression<Func<T>> property, ref T field, T value)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return;
            }
            field = value;
            string sName = ((MemberExpression)property.Body).Member.Name;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(sName));
        }
    }
}
