// Stand-in for Mono.Android, the Android host: the members the app calls, on one stand-in device.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Database;

namespace Android
{
    public class Resource { }
}

namespace Android.App
{
    public class Application : Context
    {
        public static Context Context { get; internal set; }
    }

    public class Activity : Context
    {
        public bool IsFinishing { get; private set; }

        public void Finish() => IsFinishing = true;

        protected virtual void OnCreate(Android.OS.Bundle savedInstanceState) { }

        internal void Crear() => OnCreate(null);
    }

    public class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }
    }

    public class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { }
    }

    public enum DownloadStatus { Successful = 8 }

    public class DownloadManager
    {
        public const string ActionDownloadComplete = "android.intent.action.DOWNLOAD_COMPLETE";
        public const string ExtraDownloadId = "extra_download_id";
        public const string ColumnStatus = "status";
        public const string ColumnLocalUri = "local_uri";
        public const string ColumnMediaType = "media_type";

        readonly List<object[]> filas = new List<object[]>();

        public long AddCompletedDownload(string title, string description, bool isMediaScannerScannable, string mimeType, string path, long length, bool showNotification)
        {
            filas.Add(new object[] { (int)DownloadStatus.Successful, "file://" + path, mimeType });
            return filas.Count;
        }

        /// <summary>
        /// Returns at most the first matching row, where Android's cursor holds every match; an
        /// unknown ID gives a cursor whose MoveToFirst is false, as on Android.
        /// </summary>
        public ICursor InvokeQuery(Query query) => new Cursor { Fila = filas.Where((fila, i) => query.Ids.Contains(i + 1L)).FirstOrDefault() };

        public class Query
        {
            internal long[] Ids;

            public Query SetFilterById(params long[] ids)
            {
                Ids = ids;
                return this;
            }
        }
    }

    class Cursor : ICursor
    {
        internal object[] Fila;

        public bool MoveToFirst() => Fila != null;
        public int GetColumnIndex(string columnName) => Array.IndexOf(new[] { DownloadManager.ColumnStatus, DownloadManager.ColumnLocalUri, DownloadManager.ColumnMediaType }, columnName);
        public int GetInt(int columnIndex) => (int)Fila[columnIndex];
        public string GetString(int columnIndex) => (string)Fila[columnIndex];
        public void Close() { }
    }
}

namespace Android.Database
{
    public interface ICursor
    {
        bool MoveToFirst();
        int GetColumnIndex(string columnName);
        int GetInt(int columnIndex);
        string GetString(int columnIndex);
        void Close();
    }
}

namespace Android.Content
{
    public class Context
    {
        public const string DownloadService = "download";
        public static readonly List<Intent> Iniciadas = new List<Intent>();
        internal static string Paquete;
        static readonly DownloadManager descargas = new DownloadManager();

        public Context ApplicationContext => Application.Context;
        public string PackageName => Paquete;
        public PackageManager PackageManager => new PackageManager();

        /// <summary>
        /// Only the download service exists here; any other name gives null, unlike Android.
        /// </summary>
        public object GetSystemService(string name) => name == DownloadService ? descargas : null;

        public void StartActivity(Intent intent)
        {
            // Matches on the MIME type alone across the installed packages, ignoring the action
            // and data that Android also resolves on.
            if (!PackageManager.Instalados.Values.Any(tipos => tipos.Contains(intent.Type)))
                throw new ActivityNotFoundException();
            Iniciadas.Add(intent);
        }
    }

    [Flags]
    public enum ActivityFlags { GrantReadUriPermission = 1, NewTask = 268435456 }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";
        readonly Dictionary<string, long> extras = new Dictionary<string, long>();

        public Intent(string action) { Action = action; }

        public string Action { get; }
        public Android.Net.Uri Data { get; private set; }
        public string Type { get; private set; }
        public ActivityFlags Flags { get; private set; }

        public Intent PutExtra(string name, long value)
        {
            extras[name] = value;
            return this;
        }

        public long GetLongExtra(string name, long defaultValue) => extras.TryGetValue(name, out long valor) ? valor : defaultValue;

        public void SetDataAndType(Android.Net.Uri data, string type)
        {
            Data = data;
            Type = type;
        }

        public void SetFlags(ActivityFlags flags) => Flags = flags;
        public void AddFlags(ActivityFlags flags) => Flags |= flags;
    }

    public class ActivityNotFoundException : Exception { }

    public class BroadcastReceiverAttribute : Attribute { }

    public abstract class BroadcastReceiver
    {
        public abstract void OnReceive(Context context, Intent intent);
    }
}

namespace Android.Content.PM
{
    public enum PackageInfoFlags { Activities = 1 }

    public class PackageInfo { }

    public class PackageManager
    {
        // Installed packages, each with the MIME types it opens.
        public static readonly Dictionary<string, string[]> Instalados = new Dictionary<string, string[]>
        {
            ["com.sustituto.visorpdf"] = new[] { "application/pdf" }
        };

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) =>
            Instalados.ContainsKey(packageName) ? new PackageInfo() : throw new NameNotFoundException();

        public class NameNotFoundException : Exception { }
    }
}

namespace Android.Net
{
    public class Uri : System.Uri
    {
        Uri(string uriString) : base(uriString) { }

        public static Uri Parse(string uriString) => new Uri(uriString);
        public string Path => AbsolutePath;
    }
}

namespace Java.IO
{
    public class File
    {
        public File(string path) { Path = path; }

        public string Path { get; }
    }
}

namespace Java.Nio.FileNio
{
    public static class Files { }
}

namespace Java.Lang
{
    public static class JavaSystem
    {
        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }
}

namespace AndroidX.Core.Content
{
    public static class FileProvider
    {
        /// <summary>
        /// Joins the authority and the path directly, where FileProvider maps the file through its
        /// configured paths and rejects files outside them.
        /// </summary>
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) =>
            Android.Net.Uri.Parse("content://" + authority + file.Path);
    }
}

namespace Android.OS
{
    public class Bundle { }

    public static class Build
    {
        public static readonly string Serial = "SUSTITUTO0001";
        public static readonly string Model = "Dispositivo sustituto";
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}

namespace Android.Widget
{
    public enum ToastLength { Long }

    public class Toast
    {
        public static readonly List<string> Mostrados = new List<string>();
        string texto;

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { texto = text };

        public void Show() => Mostrados.Add(texto);
    }
}

namespace Android.Media
{
    public class MediaPlayer
    {
        public static MediaPlayer Ultimo { get; private set; }
        public int Recurso { get; private set; }
        public bool IsPlaying { get; private set; }

        public static MediaPlayer Create(Context context, int resid) => Ultimo = new MediaPlayer { Recurso = resid };

        public void Start() => IsPlaying = true;
        public void Release() { }
    }
}

namespace Android.Webkit
{
    public class CookieManager
    {
        readonly List<string> cookies = new List<string>();

        public static CookieManager Instance { get; } = new CookieManager();
        public bool HasCookies => cookies.Count > 0;

        /// <summary>
        /// Appends on every call, even for a cookie already set, where Android replaces a cookie of
        /// the same name.
        /// </summary>
        public void SetCookie(string url, string value) => cookies.Add(url + " " + value);
        public void RemoveAllCookie() => cookies.Clear();
    }
}
