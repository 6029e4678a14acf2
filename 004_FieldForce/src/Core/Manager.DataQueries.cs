using System.Collections.Generic;
using System.Threading.Tasks;

namespace FieldForce.Core
{
	public partial class Manager
	{
		#region DataQueries

		/// <summary>
		/// Runs the server's data query named query with the parameters: the first row it finds,
		/// column by column. The server answers no match, like any failure, with an error, which
		/// the Client throws.
		/// </summary>
		public async Task<Dictionary<string, string>> DataQueryAsync(string query, Dictionary<string, string> parameters)
		{
			await EnsureSessionAsync();
			return await Client.DataQueryAsync(query, parameters);
		}

		#endregion
	}
}
