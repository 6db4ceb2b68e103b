/*
 * Listens for the system's download-complete broadcast and opens the finished file in another app.
 * OnReceive takes the download id, and the first overload queries DownloadManager for that row's
 * status, local URI and media type. Only a successful download with a URI is passed on to the
 * second overload, which builds and launches the view intent.
 */
using System;
using Android.App;
using Android.Content;
using Android.Database;
using Android.Net;
using Android.Widget;
using AndroidX.Core.Content;
using Java.Nio.FileNio;

namespace alvaLor
{
    [BroadcastReceiver]
    [IntentFilter(new[] { DownloadManager.ActionDownloadComplete })]
    public class MyBroadcastReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            if (intent.Action.Equals(DownloadManager.ActionDownloadComplete))
            {
                long downloadId = intent.GetLongExtra(DownloadManager.ExtraDownloadId, 0);
                openDownloadedAttachment(context, downloadId);
            }
        }

        private void openDownloadedAttachment(Context context, long downloadId)
        {
            DownloadManager downloadManager = (DownloadManager)context.GetSystemService(Context.DownloadService);
            DownloadManager.Query query = new DownloadManager.Query();
            query.SetFilterById(downloadId);
            ICursor cursor = downloadManager.InvokeQuery(query);

            // MoveToFirst is false when no row matches the id, in which case nothing is opened;
            // the cursor is closed either way.
            if (cursor.MoveToFirst())
            {
                int status = cursor.GetInt(cursor.GetColumnIndex(DownloadManager.ColumnStatus));
                string uri = cursor.GetString(cursor.GetColumnIndex(DownloadManager.ColumnLocalUri));
                string mt = cursor.GetString(cursor.GetColumnIndex(DownloadManager.ColumnMediaType));

                if (status == (int)DownloadStatus.Successful && uri != null)
                {
                    openDownloadedAttachment(context, Android.Net.Uri.Parse(uri), mt);
                }
            }
            cursor.Close();
        }

        private void openDownloadedAttachment(Context context, Android.Net.Uri attachmentUri, string attachmentMimeType)
        {
            if (attachmentUri != null)
            {
                // Fix Uri that starts with file://
                if ("file".Equals(attachmentUri.Scheme))
                {
                    Java.IO.File file = new Java.IO.File(attachmentUri.Path);

                    // Android 7 and later refuse file URIs passed to other apps, so the path is
                    // wrapped in a content URI from the FileProvider whose authority is the
                    // package name plus .provider.
                    attachmentUri = FileProvider.GetUriForFile(context.ApplicationContext,
                        context.ApplicationContext.PackageName + ".provider", file);
                }

                Intent openAttachmentIntent = new Intent(Intent.ActionView);
                openAttachmentIntent.SetDataAndType(attachmentUri, attachmentMimeType);
                // SetFlags replaces any existing flags with the read grant, letting the viewer
                // read the content URI; NewTask is then added because a receiver context has no
                // activity task to start in.
                openAttachmentIntent.SetFlags(ActivityFlags.GrantReadUriPermission);
                openAttachmentIntent.AddFlags(ActivityFlags.NewTask);

                try
                {
                    context.StartActivity(openAttachmentIntent);
                }
                catch (ActivityNotFoundException e)
                {
                    // Reached when no installed app handles the file's type; a long toast is shown
                    // instead.
                    Toast.MakeText(context, "No se pudo abrir el archivo", ToastLength.Long).Show();
                }
            }
        }
    }

}
