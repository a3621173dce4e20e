/*
 * Provides the shared base for element view models that wrap one content object of type TContent
 * and expose change-notifying Title, Description, IsSelected, IsClickable and Content properties.
 * Every constructor chains to the parameterless one, so the user service is always resolved from
 * the container first. Content reaches subclasses through the constructor or SetContent, and each
 * of them then calls the abstract UpdateAttributes hook. Each setter raises a notification only
 * when the value actually changes. The equality operators handle nulls themselves and otherwise
 * defer to the instance Equals.
 */
using System;
using Autofac;
using XrayCore.Core.Services.Interface.Business.User;
using Microsoft.AppCenter.Crashes;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.ViewModels.Element.TestRunDetails;

namespace XrayCore.ViewModels.Element
{
    public abstract class BaseElementViewModel<TContent> : BaseViewModel
        where TContent : class
    {
        protected readonly IUserService _userService;

        public BaseElementViewModel()
        {
            // Both other constructors chain here through this(), so this field is set before any
            // of them assigns properties.
            _userService = App.Container.Resolve<IUserService>();
        }

        public BaseElementViewModel(TContent content)
            : this()
        {
            Content = content;
            // This runs after Content is assigned, so the subclass hook reads the new content.
            UpdateAttributes();
        }

        /// <summary>
        /// This path leaves Content null and never calls UpdateAttributes.
        /// </summary>
        public BaseElementViewModel(string title, string description)
            : this()
        {
            Title = title;
            Description = description; 
        }

        string title;
        public string Title
        {
            get
            {
                return title;
            }
            internal set
            {
                // The comparison is ordinal and case-sensitive, so only an exact match skips the
                // notification.
                if (string.Equals(title, value, StringComparison.Ordinal))
                    return;
                title = value;
                RaisePropertyChanged(nameof(Title));
            }
        }

        string description;
        public string Description
        {
            get
            {
                return description;
            }
            internal set
            {
                if (string.Equals(description, value, StringComparison.Ordinal))
                    return;
                description = value;
                RaisePropertyChanged(nameof(Description));
            }
        }

        bool? isSelected;
        public bool? IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                // The static object.Equals handles null, so null is a third state next to true and
                // false, and assigning null twice raises nothing.
                if (Equals(isSelected, value))
                    return;
                isSelected = value;
                RaisePropertyChanged(nameof(IsSelected));
            }
        }

        /// <summary>
        /// The default is true, and subclasses may override the getter.
        /// </summary>
        bool isClickable = true;
        public virtual bool IsClickable
        {
            get
            {
                return isClickable;
            }
            internal set
            {
                if (isClickable == value)
                    return;
                isClickable = value;
                RaisePropertyChanged(nameof(IsClickable));
            }
        }

        TContent content;
        public TContent Content
        {
            get
            {
                return content;
            }
            protected set
            {
                // This uses TContent's own Equals, so an equal but distinct instance is not stored
                // and raises no notification.
                if (Equals(content, value))
                    return;
                content = value;
                RaisePropertyChanged(nameof(Content));
            }
        }

        /// <summary>
        /// The Content setter is protected, so this is the public way to replace content.
        /// UpdateAttributes runs even when the setter returned early because the content was equal.
        /// </summary>
        public virtual void SetContent(TContent content)
        {
            Content = content;
            UpdateAttributes(); 
        }

        /// <summary>
        /// Subclasses derive their display fields from Content here.
        /// </summary>
        protected abstract void UpdateAttributes();

        #region Comparaison

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator !=(BaseElementViewModel<TContent> one, BaseElementViewModel<TContent> two)
        {
            // Two nulls compare equal and a null against a non-null compares unequal. Otherwise
            // the instance Equals decides. These operators apply only when both static types are
            // BaseElementViewModel<TContent>.
            if (one is null)
            {
                if (two is null)
                    return false;
                return true;
            }
            return !one.Equals(two);
        }

        public static bool operator ==(BaseElementViewModel<TContent> one, BaseElementViewModel<TContent> two)
        {
            if (one is null)
            {
                if (two is null)
                    return true;
                return false;
            }
            return one.Equals(two);
        }
        #endregion
    }
}
