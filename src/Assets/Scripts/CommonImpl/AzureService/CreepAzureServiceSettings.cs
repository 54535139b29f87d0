using Assets.Extensions.Dravonex.AzureService;

namespace Assets.Scripts.CommonImpl.AzureService
{
	class CreepAzureServiceSettings : IAzureServiceSettings
	{
		#region IAzureServiceSettings implementation

		/// <summary>
		/// Base address for backend requests.
		/// </summary>
		public string AppUrl
		{
			get
			{
				return "https://game-service.example/";
			}
		}

		#endregion
	}
}
