using FieldForce.Core;

namespace FieldForce.ViewModels
{
    /// <summary>
    /// The view models the pages bind to, from the Container; App puts one in its resources as
    /// "ViewModelLocator".
    /// </summary>
    public class ViewModelLocator
    {
        public SplashViewModel Splash => Container.Resolve<SplashViewModel>();

        public LoginViewModel Login => Container.Resolve<LoginViewModel>();

        public SafeModeViewModel SafeMode => Container.Resolve<SafeModeViewModel>();

        public StoreViewModel Store => Container.Resolve<StoreViewModel>();

        public MigrationViewModel Migration => Container.Resolve<MigrationViewModel>();

        public PendingConfigurationPackageViewModel PendingConfigurationPackage => Container.Resolve<PendingConfigurationPackageViewModel>();

        public MessageManagerViewModel MessageManager => Container.Resolve<MessageManagerViewModel>();

        public MessageManagerWebViewModel MessageManagerWeb => Container.Resolve<MessageManagerWebViewModel>();

        public AutoLaunchMessageManagerViewModel AutoLaunchMessageManager => Container.Resolve<AutoLaunchMessageManagerViewModel>();

        public MessageProcessorViewModel MessageProcessor => Container.Resolve<MessageProcessorViewModel>();

        public SyncConnectViewModel SyncConnect => Container.Resolve<SyncConnectViewModel>();
    }
}
