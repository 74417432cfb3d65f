// Stand-in for the FireSharp client, which no registry here serves: only the types and members that
// GpsBook calls. It speaks Firebase Realtime Database's REST protocol: PUT and GET of
// BasePath + path + ".json?auth=" + AuthSecret, with JSON through Newtonsoft.Json.
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using FireSharp.Extensions;
using FireSharp.Interfaces;
using FireSharp.Response;
using Newtonsoft.Json;

namespace FireSharp.Interfaces
{
    public interface IFirebaseConfig
    {
        string AuthSecret { get; }
        string BasePath { get; }
    }

    public interface IFirebaseClient
    {
        Task<SetResponse> SetAsync(string path, object data);
        Task<FirebaseResponse> GetAsync(string path);
        SetResponse Set(string path, object data);
        FirebaseResponse Get(string path);
    }
}

namespace FireSharp.Config
{
    public class FirebaseConfig : IFirebaseConfig
    {
        public string AuthSecret { get; set; }
        public string BasePath { get; set; }
    }
}

namespace FireSharp.Response
{
    public class FirebaseResponse
    {
        public string Body { get; internal set; }

        public T ResultAs<T>()
        {
            return JsonConvert.DeserializeObject<T>(Body);
        }
    }

    public class SetResponse : FirebaseResponse
    {
    }
}

namespace FireSharp.Extensions
{
    public static class JsonExtensions
    {
        public static string ToJson(this object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}

namespace FireSharp
{
    public class FirebaseClient : IFirebaseClient
    {
        private static readonly HttpClient Http = new HttpClient();
        private readonly IFirebaseConfig Config;

        public FirebaseClient(IFirebaseConfig config)
        {
            Config = config;
        }

        public async Task<SetResponse> SetAsync(string path, object data)
        {
            StringContent content = new StringContent(data.ToJson(), Encoding.UTF8, "application/json");
            return new SetResponse { Body = await Send(Http.PutAsync(Url(path), content)).ConfigureAwait(false) };
        }

        public async Task<FirebaseResponse> GetAsync(string path)
        {
            return new FirebaseResponse { Body = await Send(Http.GetAsync(Url(path))).ConfigureAwait(false) };
        }

        // The awaits above never come back to the caller's thread, so blocking on them here is safe.
        public SetResponse Set(string path, object data)
        {
            return SetAsync(path, data).GetAwaiter().GetResult();
        }

        public FirebaseResponse Get(string path)
        {
            return GetAsync(path).GetAwaiter().GetResult();
        }

        private string Url(string path)
        {
            return Config.BasePath + path + ".json?auth=" + Config.AuthSecret;
        }

        private static async Task<string> Send(Task<HttpResponseMessage> request)
        {
            HttpResponseMessage response = await request.ConfigureAwait(false);
            // A failed status throws HttpRequestException here, where FireSharp raises its own
            // FirebaseException.
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
        }
    }
}
