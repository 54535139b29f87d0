using Assets.Extensions.Dravonex.AzureService;

namespace Assets.Scripts.CommonImpl.AzureService
{
	class CreepAzureServiceSettings : IAzureServiceSettings
	{
		#region IAzureServiceSettings implementation

		/// <summary>
		/// Base address for backend requests; the GAME_SERVICE_URL environment variable overrides it.
		/// </summary>
		public string AppUrl
		{
			get
			{
				return System.Environment.GetEnvironmentVariable("GAME_SERVICE_URL") ?? "https://game-service.example/";
			}
		}

		#endregion
	}
}
