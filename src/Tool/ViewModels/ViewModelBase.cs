/*
 * Base for the view models. It implements INotifyPropertyChanged with a helper that takes a lambda
 * such as () => Message and raises PropertyChanged with that member's name, so setters do not
 * repeat the name as a string.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;

namespace lanvaRen.Tool.ViewModels
{
    /// <summary>
    /// ViewModelの基底クラス
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        #region イベント
        /// <summary>
        /// プロパティ変更通知イベントハンドラ
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region メソッド
        /// <summary>
        /// プロパティ変更通知イベントを発行する
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="property">変更するプロパティ</param>
        /// <remarks>メンバー変数名とプロパティ名は一致している前提</remarks>
        protected virtual void OnPropertyChanged<T>(Expression<Func<T>> property)
        {
            // Fallback used only when the body is not a member access. For compiler-built lambdas
            // this Name is null, and WPF treats a null property name as "all properties changed".
            var propertyName = property.Name;
            // Example: () => Message has a MemberExpression body whose Member.Name is "Message",
            // and that name is what listeners receive.
            if (property.Body is MemberExpression expr)
            {
                propertyName = expr.Member.Name;
            }

            // With no subscribers the null-conditional call does nothing. The event is raised on
            // the thread that ran the setter.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
