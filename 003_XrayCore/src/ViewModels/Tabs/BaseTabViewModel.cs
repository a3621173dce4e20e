namespace XrayCore.ViewModels.Tabs
{
    using System;

    public abstract class BaseTabViewModel : BaseViewModel
    {
        private string title;
        public string Title
        {
            get => title;
            internal set
            {
                // Ordinal comparison avoids raising a change notification when the same title is
                // set again.
                if (string.Equals(title, value, StringComparison.Ordinal)) return;
                title = value;
                RaisePropertyChanged(nameof(Title));
            }
        }
    }
}
