namespace Norrorio.App.Code.Services
{
    /// <summary>
    /// Platform part of NorrorioService, reached through DependencyService.
    /// </summary>
    public interface INorrorioService
    {
        double GetAudioVolume();

        void WriteAuthInfoToAppGroup(string Username, string Password, string LoginProvider, string ExternalAccessToken, string APIUrl);
    }
}
