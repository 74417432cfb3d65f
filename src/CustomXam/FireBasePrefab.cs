/*
 * Connects to a Firebase database through FireSharp and builds registration and record access on
 * top of it. A shared DbTime record holds the user count as a string. Register reads that count,
 * uses it as the new user's id and path key, writes the user and an empty LinkingPark record, then
 * raises the count and writes it back. Passwords are replaced by a salted PBKDF2 string before
 * upload and are checked by hashing again. GetAndSet sends every read and write through the static
 * client, shows a wait message, and logs each path and a redacted JSON copy to Debug0.
 */
using System;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using FireSharp.Extensions;

namespace CustomXam
{
    public static class FireBasePrefab
    {
        /// <summary>
        /// The database address comes from the FIREBASE_BASEPATH environment variable when it is
        /// set, and from the fixed default otherwise.
        /// </summary>
        public static FireSharp.Interfaces.IFirebaseConfig FireConfig = new FireSharp.Config.FirebaseConfig
        {
            AuthSecret = "YOUR_FIREBASE_AUTH_SECRET",
            BasePath = Environment.GetEnvironmentVariable("FIREBASE_BASEPATH") ?? "https://gpsbook-db.example/"
        };

        /// <summary>
        /// Created by Start. Every network call uses it, so Start must run before any of them.
        /// </summary>
        public static FireSharp.Interfaces.IFirebaseClient client;

        /// <summary>
        /// The current user record. LoginScreen replaces it on success, and RegisterScreen fills it
        /// before calling Register.
        /// </summary>
        public static Data data;
        public static LinkingPark linkingpark;
        public static DbTime dbtime;




        public static void Start()
        {
            client = new FireSharp.FirebaseClient(FireConfig);
            data = new Data();
            linkingpark = new LinkingPark();
            dbtime = new DbTime();
            // This read is not awaited, so dbtime may still be the empty new DbTime when Start
            // returns. Register and Loger read it again themselves.
            DbTimeGetAndSet.GetDbTimeAsync();
        }
        /// <summary>
        /// Callers cannot await this method; they continue at once while it runs.
        /// </summary>
        public static async void Register(Data MyData)
        {
            Debug0.Log("Start Register");
            await DbTimeGetAndSet.GetDbTimeAsyncTask();
            // With DbTime.Length "4", the user gets id "4" and friends "4_" and is written to
            // Db/4, the LinkingPark record goes to LinkingParks/4, and the count becomes "5".
            MyData.id = dbtime.Length;
            MyData.friends= "";
            MyData.friends += dbtime.Length+ "_";
            // PBKDF2 with 1,300,000 iterations runs on a worker thread. The plaintext in
            // MyData.pass is overwritten before anything is sent.
            MyData.pass = await System.Threading.Tasks.Task.Run(() => HashPass(MyData.pass, null));
            await GetAndSet.SendDataAsyncTask("Db/" + dbtime.Length, MyData);
            await GetAndSet.SendDataAsyncTask("LinkingParks/" + dbtime.Length, linkingpark);
            // SetPlusTime reads DbTime again and writes it. Then the two last-saved fields are
            // filled in and DbTime is written once more.
            await DbTimeGetAndSet.SetPlusTime(1);
            dbtime.LastNameSaved = MyData.name;
            dbtime.LastPassSaved = MyData.pass;
            await DbTimeGetAndSet.SetDbTimeAsync();
            MessageBox.Log("Register Complete!");
            Debug0.Log("End Register");
        }
        // A salted PBKDF2 (HMAC-SHA1) hash, stored as "salt:hash" in place of the password; a null salt makes a new one.
        public static string HashPass(string pass, byte[] salt)
        {
            // A 16-byte salt and a 20-byte key encode to 24 and 28 Base64 characters, so the
            // result is 53 characters: salt, colon, hash. A null pass is hashed as the empty
            // string.
            if (salt == null)
            {
                salt = new byte[16];
                using (RandomNumberGenerator random = RandomNumberGenerator.Create()) random.GetBytes(salt);
            }
            // The iteration count and output length must stay the same, or CheckPass can no longer
            // match stored strings.
            using (Rfc2898DeriveBytes hash = new Rfc2898DeriveBytes(pass ?? "", salt, 1300000))
            {
                return Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(hash.GetBytes(20));
            }
        }
        public static bool CheckPass(string stored, string pass)
        {
            // Base64 never contains ':', so a well-formed value splits into exactly two parts. A
            // null or colon-free value gives one part and returns false. Hashing again with the
            // stored salt rebuilds the whole "salt:hash" string, which is compared as a whole. Bad
            // Base64 in the salt raises FormatException, which is reported as false.
            string[] parts = (stored ?? "").Split(':');
            try { return parts.Length == 2 && HashPass(pass, Convert.FromBase64String(parts[0])) == stored; }
            catch (FormatException) { return false; }
        }
        /// <summary>
        /// Reads one user record by numeric id from Db/{id}.
        /// </summary>
        public static async System.Threading.Tasks.Task<T> GetData<T>(int id)
        {
            Debug0.Log("START GetData");
            T datax = await GetAndSet.GetDataAsync<T>("Db/" + id);
            Debug0.Log("END GetData");
            return datax;
        }
        public static void SetData(int id)
        {
            Debug0.Log("START SetData");
            // SendDataAsync is not awaited, so END is logged before the write completes.
            GetAndSet.SendDataAsync("Db/" + id, data);
            Debug0.Log("END SetData");
        }
    }

    /// <summary>
    /// All fields are strings in the database. Length is parsed with int.Parse, so a non-numeric
    /// value throws there.
    /// </summary>
    public class DbTime
    {
        public string LastNameSaved;
        public string LastPassSaved;
        public string Length;

    }
    public class LinkingPark
    {

    }
    /// <summary>
    /// lat, lng and Online are strings with the defaults "0", "0" and "false". Register starts
    /// friends as the user's own id followed by '_'.
    /// </summary>
    public class Data
    {
        public string id;
        public string name;
        public string pass;
        public string email;
        public string lat = "0";
        public string lng = "0";
        public string Online = "false";
        public string friends;
    }










    /// <summary>
    /// Loads the DbTime record into FireBasePrefab.dbtime in blocking, awaitable and
    /// fire-and-forget forms, and writes and increments it.
    /// </summary>
    public static class DbTimeGetAndSet
    {
        public static void GetDbTime()
        {
            FireBasePrefab.dbtime = GetAndSet.GetData<DbTime>("DbTime");
        }
        public static void SetDbTime()
        {
            GetAndSet.SendData("DbTime", FireBasePrefab.dbtime);
        }
        public static async System.Threading.Tasks.Task GetDbTimeAsyncTask()
        {
            FireBasePrefab.dbtime = await GetAndSet.GetDataAsync<DbTime>("DbTime");
            Debug0.Log("DbTime.Length:" + FireBasePrefab.dbtime.Length + " (Task) " );
        }
        /// <summary>
        /// This cannot be awaited. A read started here may finish before or after later reads of
        /// the same record.
        /// </summary>
        public static async void GetDbTimeAsync()
        {

            FireBasePrefab.dbtime = await GetAndSet.GetDataAsync<DbTime>("DbTime");
            Debug0.Log("DbTime.Length:" + FireBasePrefab.dbtime.Length + " (Async) ");

        }

        public static async System.Threading.Tasks.Task SetDbTimeAsync()
        {
            await GetAndSet.SendDataAsyncTask("DbTime", FireBasePrefab.dbtime);
            Debug0.Log("SetDbTimeAsync: " + GetAndSet.Redact(FireBasePrefab.dbtime.ToJson()) + " (Async) ");
        }
        /// <summary>
        /// Reads the latest count before adding, so a stored "7" with plus 1 is written back as
        /// "8".
        /// </summary>
        public static async System.Threading.Tasks.Task SetPlusTime(int plus)
        {
            
            await GetDbTimeAsyncTask();
            int suma = int.Parse(FireBasePrefab.dbtime.Length) + plus;
            FireBasePrefab.dbtime.Length = "" + suma;
            await SetDbTimeAsync();

        }
    }
    public static class GetAndSet
    {
        /// <summary>
        /// Masks the values of the pass and LastPassSaved keys before logging:
        /// {"name":"x","pass":"abc"} becomes {"name":"x","pass":"***"}. A null input is returned as
        /// null.
        /// </summary>
        internal static string Redact(string json)
        {
            if (json == null) return json;
            return Regex.Replace(json, "\"(pass|LastPassSaved)\"\\s*:\\s*\"[^\"]*\"", "\"$1\":\"***\"");
        }
        /// <summary>
        /// Not awaitable; the caller does not wait for the write.
        /// </summary>
        public static async void SendDataAsync(string link, System.Object MyObject)
        {
            MessageBox.Log("Sending Data (A)\nPlease Wait");
          
            await FireBasePrefab.client.SetAsync(link, MyObject);
            Debug0.Log("S: " + link + " (async) ");
            Debug0.Log("S: " + Redact(MyObject.ToJson()));

        }
        public static async System.Threading.Tasks.Task SendDataAsyncTask(string link, System.Object MyObject)
        {
            MessageBox.Log("Sending Data (T)\nPlease Wait");

                await FireBasePrefab.client.SetAsync(link, MyObject);
                Debug0.Log("S: " + link + " (Task) ");
                Debug0.Log("S: " + Redact(MyObject.ToJson()));
            
        }
        public static async System.Threading.Tasks.Task<T> GetDataAsync<T>(string link)
        {
            MessageBox.Log("Geting Data (T)\nPlease Wait");
            // ResultAs deserializes the response body into T.
            FireSharp.Response.FirebaseResponse response = await FireBasePrefab.client.GetAsync(link);
            T obj = response.ResultAs<T>();
            Debug0.Log("G: " + link + " (Task) ");
            Debug0.Log("G: " + Redact(obj.ToJson()));
            return obj;
        }
        /// <summary>
        /// Blocking version of the write, with the same message and logging.
        /// </summary>
        public static void SendData(string link, System.Object MyObject)
        {
            MessageBox.Log("Sending Data (S)\nPlease Wait");
            FireBasePrefab.client.Set(link, MyObject);
            
            Debug0.Log("S: " + link + " (Sync) ");
            Debug0.Log("S: " + Redact(MyObject.ToJson()));
        }
        /// <summary>
        /// Blocking version of the read, with the same message and logging.
        /// </summary>
        public static T GetData<T>(string link)
        {
            MessageBox.Log("Geting Data (S)\nPlease Wait");
            FireSharp.Response.FirebaseResponse response = FireBasePrefab.client.Get(link);
            T obj = response.ResultAs<T>();
            Debug0.Log("G: " + link + " (Sync) ");
            Debug0.Log("G: " + Redact(obj.ToJson()));
            return obj;
        }
    }

}
