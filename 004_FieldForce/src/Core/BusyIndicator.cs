using System.Threading;
using System.Windows.Input;

namespace FieldForce.Core
{
    /// <summary>
    /// What the busy overlay shows; busy while any BusyToken from Begin is undisposed.
    /// </summary>
    public class BusyIndicator : NotifyBase
    {
        int _count;
        bool _isBusy;
        bool _isIndeterminate = true;
        bool _isCancellable;
        double _progress;
        CancellationTokenSource _cancellation;

        public BusyIndicator()
        {
            CancelCommand = new RelayCommand(() => _cancellation?.Cancel());
        }

        public bool IsBusy
        {
            get => _isBusy;
            private set => SetProperty(ref _isBusy, value);
        }

        public bool IsIndeterminate
        {
            get => _isIndeterminate;
            private set => SetProperty(ref _isIndeterminate, value);
        }

        public bool IsCancellable
        {
            get => _isCancellable;
            private set => SetProperty(ref _isCancellable, value);
        }

        public double Progress
        {
            get => _progress;
            private set => SetProperty(ref _progress, value);
        }

        public ICommand CancelCommand { get; }

        public BusyToken Begin(bool isCancellable)
        {
            lock (this)
            {
                if (_count++ == 0)
                {
                    _cancellation = new CancellationTokenSource();
                    IsIndeterminate = true;
                    Progress = 0;
                }
                IsCancellable |= isCancellable;
                IsBusy = true;
                return new BusyToken(this, _cancellation.Token);
            }
        }

        internal void SetProgress(int done, int total)
        {
            IsIndeterminate = false;
            Progress = total == 0 ? 1 : (double)done / total;
        }

        internal void End()
        {
            lock (this)
            {
                if (--_count == 0)
                {
                    IsBusy = false;
                    IsCancellable = false;
                }
            }
        }
    }
}
