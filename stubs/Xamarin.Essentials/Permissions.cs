// Stands in for Xamarin.Essentials.Permissions: a Linux console process has no runtime
// permissions to ask for, so every request is granted.
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
	public static class Permissions
	{
		public abstract class BasePermission
		{
		}

		public class LocationWhenInUse : BasePermission
		{
		}

		public class Camera : BasePermission
		{
		}

		public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new()
			=> Task.FromResult(PermissionStatus.Granted);
	}

	public enum PermissionStatus
	{
		Granted
	}
}
