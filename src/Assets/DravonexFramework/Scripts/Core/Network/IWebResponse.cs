/*
 * Web response with a success flag, error text, numeric code, body data and header lookup by name.
 */
namespace Assets.DravonexFramework.Scripts.Core.Network
{
    public interface IWebResponse
    {
        bool IsSuccess { get; }
        string Error { get; }
        long Code { get; }
        string Data { get; }

        string GetHeader(string name);
    }
}
