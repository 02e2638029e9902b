namespace PelvaZo.Models
{
    public partial class TamperProtectionModel
    {
        /// <summary>
        /// Sets the check state; a checked or unchecked node passes its state down to its children,
        /// and the parent then derives its own state from them. A change of the root raises
        /// RootChanged.
        /// </summary>
        private void SetIsChecked(bool? value, bool updateChildren, bool updateParent)
        {
            if (value == _isChecked)
            {
                return;
            }

            _isChecked = value;

            if (updateChildren && _isChecked.HasValue && Children != null)
            {
                foreach (var child in Children)
                {
                    child.SetIsChecked(_isChecked, true, false);
                }
            }

            if (updateParent && Parent != null)
            {
                Parent.VerifyCheckState();
            }

            RaisePropertyChanged(nameof(IsChecked));

            if (Parent == null)
            {
                RootChanged?.Invoke();
            }
        }
    }
}
