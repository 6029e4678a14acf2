namespace FieldForce.Core
{
    /// <summary>
    /// The state of the background sync that Manager.TriggerSync runs; sync buttons spin while it
    /// is busy.
    /// </summary>
    public class SyncProcessor : NotifyBase
    {
        bool _isBusy;

        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }
    }
}
