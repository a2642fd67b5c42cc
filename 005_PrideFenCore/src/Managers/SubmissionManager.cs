/*
 * Submits a completed eform to the server and queues any submission that does not get through, for
 * retry in the background. Submit writes the form's JSON, its error list and its log fields into
 * EFormStorageManager's folder. It then zips and encrypts those files, loads the result into
 * memory, asks the server for an operation endpoint and uploads it. If the upload fails or the
 * device is offline, the encrypted zip and its config file are moved to sync/<user name>/<eform
 * id>_<timestamp> and a FilesToSync message is broadcast. SyncInBackGround later walks those
 * folders, re-uploads each one and deletes the folders the server accepts, using the static
 * IsSyncing flag so that runs do not overlap. ZipName is static state: each Submit sets it and
 * ProcessFiles reads it.
 */
using GalaSoft.MvvmLight.Ioc;
using LocalizationConstants;
using Newtonsoft.Json;
using PrideFen.Core.Exceptions;
using PrideFen.Core.Helpers;
using PrideFen.Core.Models;
using PrideFen.Core.Models.EForms;
using PrideFen.Core.Models.EForms.Submission;
using PrideFen.Core.Services;
using PrideFen.Core.Services.Interfaces;
using PCLStorage;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using Xamarin;

namespace PrideFen.Core.Managers
{
    public static class SubmissionManager
    {
        /// <summary>
        /// Names of the files Submit writes into the form's storage folder, so they end up inside
        /// the zip next to the attachments.
        /// </summary>
        private const string JsonName = "DATA.json";
        private const string JsonErrorsFileName = "ERROS.TXT";
        /// <summary>
        /// Subfolder of local storage that holds one folder per user, which in turn holds one
        /// folder per queued submission.
        /// </summary>
        private const string SyncFolderName = "sync";

        public static string _zipName;

        public static string ZipName
        {
            get { return _zipName; }
            private set { _zipName = value; }
        }

        /// <summary>
        /// Set once SyncInBackGround starts uploading, so a later call returns early. Every path
        /// out of the upload loop clears it, though the error paths that show a dialog clear it
        /// only in the dialog's callback.
        /// </summary>
        public static bool IsSyncing = false;

        /// <summary>
        /// Cached by GetBackgroundSyncFolder after the first lookup, so later calls skip the file
        /// system.
        /// </summary>
        private static IFolder _backgroundSyncFolder;

        private static IFolder FolderBase = FileSystem.Current.LocalStorage;

        /// <summary>
        /// The same password is used to create the zip, to encrypt it in the non-PGP case and to
        /// load it back for upload, so all three calls must agree on it.
        /// </summary>
        private const string EncryptionPassword = "<ZIP_ENCRYPTION_PASSWORD>";

        private const string TempEformFolder = "EFORM_TMP";
        /// <summary>
        /// Timeouts passed to Processsubmission: 30000 for an upload the user is waiting on, and
        /// 600000, twenty times longer, for background retries.
        /// </summary>
        private const int ProcessSubmissionTimeOut = 30000;
        private const int ProcessSubmissionBackgroundTimeOut = 600000;
        private static IXNavigationService _navigationService;
        private static INativeZipService _nativeZipService;
        private static IXDialogService _dialogService;
        private static IBackgroundService _backgroundSerivce;
        private static IDeviceDataService _deviceDataService;

        private static ILocalizationService _localizationService;

        private static IWebService _webService;
        private static IConnectionTypeService _connectionTypeService;

        /// <summary>
        /// Each property that uses ?? resolves its service from SimpleIoc on first access and keeps
        /// it in the backing field. The service must therefore be registered before the first call
        /// that touches it.
        /// </summary>
        public static IXNavigationService NavigationService => _navigationService ?? (_navigationService = SimpleIoc.Default.GetInstance<IXNavigationService>());
        public static INativeZipService NativeZipService => _nativeZipService ?? (_nativeZipService = SimpleIoc.Default.GetInstance<INativeZipService>());
        public static IXDialogService DialogService => _dialogService ?? (_dialogService = SimpleIoc.Default.GetInstance<IXDialogService>());
        public static IBackgroundService BackgroundService => _backgroundSerivce ?? (_backgroundSerivce = SimpleIoc.Default.GetInstance<IBackgroundService>());
        public static IDeviceDataService DeviceDataService => _deviceDataService ?? (_deviceDataService = SimpleIoc.Default.GetInstance<IDeviceDataService>());
        public static ILocalizationService LocalizationService => _localizationService = SimpleIoc.Default.GetInstance<ILocalizationService>();
        public static IWebService WebService => _webService ?? (_webService = SimpleIoc.Default.GetInstance<IWebService>());
        public static IConnectionTypeService ConnectionTypeService => _connectionTypeService ?? (_connectionTypeService = SimpleIoc.Default.GetInstance<IConnectionTypeService>());


        /// <summary>
        /// Returns a failed SubmitResult unless the upload reports success. Connection problems and
        /// upload errors end with the form queued for background sync. An error while encrypting is
        /// caught by the outer handler, so nothing is queued and the form folder is not deleted.
        /// </summary>
        public static async Task<SubmitResult> Submit(EForm eform, IFolder folder)
        {
            var eformTracking = Insights.TrackTime("Submit", new Dictionary<string, string>() { { "EformID", eform.ID } });
            eformTracking.Start();

            var startTotalTime = DateTime.Now;
            // A fresh GUID names both the zip and the tracked document, so two submissions never
            // share a zip name.
            ZipName = Guid.NewGuid().ToString();
            eformTracking.Data.Add("Document-name", ZipName);
            var submitResult = new SubmitResult(false);
            try
            {
                var timeSerialization = DateTime.Now;
                // DataContractJsonSerializer writes into a memory stream, and the stream is
                // rewound to position 0 so the reader returns the whole JSON text rather than an
                // empty string.
                var submission = new EFormSubmission(eform, DeviceDataService.GetApplicationVersion());
                var stream = new MemoryStream();
                var ser = new DataContractJsonSerializer(typeof(EFormSubmission));
                ser.WriteObject(stream, submission);
                stream.Position = 0;
                var sr = new StreamReader(stream);
                var jsonBody = sr.ReadToEnd();

                // The field errors are serialized separately with Json.NET and stored as their own
                // text file next to the submission JSON.
                var errorJson = JsonConvert.SerializeObject(eform.FieldsWithErrors);

                eformTracking.Data.Add("Serialization duration", DateTimeUtils.ElapsedTimeInMilliseconds(timeSerialization).ToString());
                var startZipCreation = DateTime.Now;

                // These writes must finish before GetFilesNamesAndPaths runs, or the new files
                // would be left out of the zip.
                await EFormStorageManager.AddText(JsonName, jsonBody);
                await EFormStorageManager.AddUseInLogFields(eform.FieldGroups);
                await EFormStorageManager.AddText(JsonErrorsFileName, errorJson);
                await EFormStorageManager.AddZipName(ZipName);

                // The plain zip is built at the _tmp path and the encrypted result goes to the
                // bare ZipName path; only the bare path is uploaded or queued.
                var zipPath = System.IO.Path.Combine(EFormStorageManager.FolderPath, ZipName);
                var tempZipPath = System.IO.Path.Combine(EFormStorageManager.FolderPath, $"{ZipName}_tmp");
                var zipFiles = await EFormStorageManager.GetFilesNamesAndPaths();
                var attachmentCount = await EFormStorageManager.GetAttachmentCount();
                eformTracking.Data.Add("Attachements count", attachmentCount.ToString());
                // A progress dialog with three steps: zipping, loading into memory, uploading.
                var progress = DialogService.ShowProgress(LocalizationService.GetTextFor(LC.title_submission_zipprogress), 3);
                await
                    NativeZipService.SaveZip(tempZipPath,
                        zipFiles,
                        EncryptionPassword, progress);
                // Captured right after zipping and stored with the form. The same value is sent to
                // the server, and a background retry reads it back from the config.
                var zipCreateDate = DateTime.Now;

                await EFormStorageManager.SetZipCreatedDate(zipCreateDate);
                await EFormStorageManager.SetEnableEncryptionFile(eform.EnableEncryptionFile);

                eformTracking.Data.Add("Zip duration", DateTimeUtils.ElapsedTimeInMilliseconds(startZipCreation).ToString());
                progress.CurrentStep++;
                var startEncryption = DateTime.Now;
                try
                {
                    // With file encryption on, the zip is PGP-encrypted with the form's public
                    // key. Otherwise it is re-encrypted with the shared password and the
                    // attachment count.
                    if (eform.EnableEncryptionFile)
                    {
                        await NativeZipService.PgpEncryptZip(tempZipPath, eform.EncryptionFilePublicKey, zipPath, progress);
                    }
                    else
                    {
                        await NativeZipService.EncryptZip(tempZipPath, attachmentCount, EncryptionPassword, zipPath, progress);
                    }
                }
                catch (Exception ex)
                {
                    // The progress dialog is dismissed before rethrowing, because the outer catch
                    // does not close it.
                    Insights.Report(ex, Insights.Severity.Error);
                    DialogService.DismissProgress();
                    throw;
                }


                eformTracking.Data.Add("Encryption duration", DateTimeUtils.ElapsedTimeInMilliseconds(startEncryption).ToString());

                try
                {
                    // The temporary zip is no longer needed once the encrypted one exists, so
                    // failing to delete it is only reported as a warning.
                    var fileToDelete = await FileSystem.Current.GetFileFromPathAsync(tempZipPath);
                    if (fileToDelete != null)
                        await fileToDelete.DeleteAsync();
                }
                catch (Exception ex)
                {
                    Insights.Report(ex, Insights.Severity.Warning);
                }

                var success = false;
                var isConnected = false;
                var isConnectionGood = false;
                eformTracking.Data.Add("Connection Type", ConnectionTypeService.CurrentConnectionType().ToString());
                // Fills isConnected and isConnectionGood. The finally block below uses isConnected
                // to decide whether to queue the form.
                var mayContinue = CheckInternetConnection(ref isConnected, ref isConnectionGood);
                try
                {
                    // With no usable connection, this throw lands in the generic catch, which
                    // reports the form as sent to background; the finally block then queues it.
                    if (!mayContinue) throw new Exception();
                    var startLoadZipToMemory = DateTime.Now;
                    progress.CurrentStep = 2;

                    var telephonyData = DeviceDataService.GetTelephonyData();

                    byte[] zip;
                    // A PGP-encrypted file is uploaded as raw bytes, read in one call for the
                    // file's full length. A password zip is loaded through the native zip service
                    // instead.
                    if (eform.EnableEncryptionFile)
                    {
                        var f = await EFormStorageManager.CurrentFolder.GetFileAsync(zipPath);
                        var zipStream = await f.OpenAsync(PCLStorage.FileAccess.Read);
                        zip = new byte[zipStream.Length];
                        zipStream.Read(zip, 0, (int)zipStream.Length);
                        zipStream.Dispose();
                    }
                    else
                    {
                        zip = await NativeZipService.LoadZip(zipPath, EncryptionPassword, progress);
                    }
                    eformTracking.Data.Add("Load Zip to Memory duration",
                        DateTimeUtils.ElapsedTimeInMilliseconds(startLoadZipToMemory).ToString());
                    eformTracking.Data.Add("Zip Size bytes",
                        zip.Length.ToString());
                    progress.CurrentStep = 3;
                    progress.Title = LocalizationService.GetTextFor(LC.title_submission_uploadprogress);

                    var timeGetEndpoint = DateTime.Now;
                    // Ask the server which endpoint handles this operation. The result is null
                    // when the connection check fails or the server's answer lacks eform.ID.
                    var endPoint = await PingIfCanSubmit(SessionManager.Session.SessionToken, eform.ConcreteOperationEndPoint,
                            eform.ID);
                    eformTracking.Data.Add("Get endpoint duration", DateTimeUtils.ElapsedTimeInMilliseconds(timeGetEndpoint).ToString());
                    var startSubmitEform = DateTime.Now;
                    // Uploads the zip together with the SIM serial number, IMEI, zip date and form
                    // start time. The boolean it returns becomes both success and the result's
                    // Success.
                    var processSuccess = await WebService.Processsubmission(
                        SessionManager.Session,
                        endPoint,

                        eform.ID,
                        attachmentCount,
                        ZipName,
                        telephonyData.SimSerialNumber,
                        telephonyData.IMEI,
                        zip,
                        zipCreateDate,
                        eform.EnableEncryptionFile,
                        progress,
                        ProcessSubmissionTimeOut,
                        eform.StartTime);

                    success = processSuccess;
                    eformTracking.Data.Add("Submit eform duration", DateTimeUtils.ElapsedTimeInMilliseconds(startSubmitEform).ToString());
                    submitResult.Success = success;
                }
                catch (VersionValidationException ex)
                {
                    // Version and telephony validation failures carry their own message to the
                    // caller and keep the exception in FailureException. The form is still queued
                    // by the finally block, because success is false.
                    submitResult.Success = false;
                    submitResult.Message = ex.Message;
                    submitResult.FailureException = ex;
                    Insights.Report(ex);
                }
                catch (TelephonyDataValidationException ex)
                {
                    submitResult.Success = false;
                    submitResult.Message = ex.Message;
                    submitResult.FailureException = ex;
                    Insights.Report(ex);
                }
                catch (Exception ex)
                {
                    var msg = $"{ex.Message}\n{LocalizationService.GetTextFor(LC.message_submit_sent_to_background)}";
                    // Any other failure, including the no-connection throw above, is shown to the
                    // user only as "sent to background".
                    submitResult.Success = false;
                    submitResult.Message = LocalizationService.GetTextFor(LC.message_submit_sent_to_background);
                    Insights.Report(ex);
                }
                finally
                {
                    // Runs after every inner outcome. Anything short of a confirmed upload while
                    // connected leads to the form being queued.
                    DialogService.DismissProgress();
                    if (!success || !isConnected)
                    {
                        //check if a specific eform, should run in background
                        bool continueInBackgroundAfterSubmit = false;
                        // The queued folder is named from the eform ID and the current time, for
                        // example an ID followed by an underscore and twelve digits
                        // (yyMMddhhmmss).
                        var folderName = $"{eform.ID}_{DateTime.Now.ToString("yyMMddhhmmss")}";
                        if (continueInBackgroundAfterSubmit) //run in background right away
                        { 
                            // Other submits may occur while submitting in background. Use a temporal folder to avoid it.

                            var zipFile = await EFormStorageManager.CurrentFolder.GetFileAsync(zipPath);
                            if (zipFile != null) // File may be deleted at this point
                                await zipFile.DeleteAsync();


                            var jsonContent =
                                new EFormSubmission(eform, DeviceDataService.GetApplicationVersion());
                            var tmpStream = new MemoryStream();
                            var jsonSerializer = new DataContractJsonSerializer(typeof(EFormSubmission));
                            jsonSerializer.WriteObject(tmpStream, jsonContent);
                            tmpStream.Position = 0;
                            var tmpSr = new StreamReader(tmpStream);
                            var jsonBodyTmp = tmpSr.ReadToEnd();

                            await EFormStorageManager.AddText(JsonName, jsonBodyTmp);

                            // Move files to temporal directory
                            var tmpFolder =
                                await
                                    FileSystem.Current.LocalStorage.CreateFolderAsync(TempEformFolder,
                                        CreationCollisionOption.ReplaceExisting);
                            var eformFiles = await EFormStorageManager.CurrentFolder.GetFilesAsync();
                            foreach (var file in eformFiles)
                            {
                                var destPath = System.IO.Path.Combine(tmpFolder.Path, file.Name);
                                await file.MoveAsync(destPath, NameCollisionOption.ReplaceExisting);
                            }

                            Task.Factory.StartNew(async () =>
                                await
                                    ProcessFiles(tmpFolder, eform.EnableEncryptionFile,
                                        eform.EncryptionFilePublicKey, folderName));
                        }
                        else
                        {
                            // Moves the encrypted zip and the config file out of the form folder
                            // into the user's sync folder, so they survive the deletion below.
                            await AddToBackgroundSync(folderName, folder, ZipName, EFormStorageManager.ConfigFile.Name);
                        }
                    }
                }
                // The working folder is deleted whether the upload succeeded or was queued. It is
                // not reached when encryption or queueing throws.
                await folder.DeleteAsync();
            }
            catch (Exception ex)
            {
                // Errors from zipping, encryption or queueing end here, and the result keeps
                // Success false.
                Insights.Report(ex);
            }
            finally
            {
                // Runs on every path, so the timing event is always stopped and includes the total
                // duration.
                eformTracking.Data.Add("Total time", DateTimeUtils.ElapsedTimeInMilliseconds(startTotalTime).ToString());
                eformTracking.Stop();
            }


            return submitResult;
        }

        /// <summary>
        /// Returns true only when the device is connected and the connection type is not 2G; for
        /// example, connected on 2G returns false. If a lookup throws, the exception is swallowed
        /// and the ref values keep whatever they held at that point.
        /// </summary>
        public static bool CheckInternetConnection(ref bool isConnected, ref bool isConnectionGood)
        {
            try
            {
                isConnected = CrossConnectivity.Current.IsConnected;
                var conectionType = ConnectionTypeService.CurrentConnectionType();
                isConnectionGood = conectionType != ConnectionType.Connecttion2G;
            }
            catch (Exception)
            { }
            return (isConnected && isConnectionGood);
        }

        /// <summary>
        /// Requests endpoints for a single operation and returns the one keyed by operationId, or
        /// null when the server's dictionary lacks that key.
        /// </summary>
        private static async Task<EndPoint> GetOperationEndPoint(string sessionToken, EndPoint eformEndPoint, string operationId, string tempIMEI, string tempICCID)
        {
            var endpoints = await WebService.UserEndpoints(sessionToken, eformEndPoint, new List<string> { operationId }, tempIMEI, tempICCID);
            if (endpoints.ContainsKey(operationId))
            {
                return endpoints[operationId];
            }
            return null;
        }

        /// <summary>
        /// Builds and queues a submission from files that were already moved into a folder. It zips
        /// everything except "config", updates the config's ZipCreatedDate, and encrypts the same
        /// way Submit does. It then deletes the temporary zip, moves the result to the sync folder
        /// and deletes the folder.
        /// </summary>
        private static async Task ProcessFiles(IFolder folder, bool enableEncryptionFile, string encryptionFilePublicKey, string syncFolderPath)
        {
            var zipPath = System.IO.Path.Combine(folder.Path, ZipName);
            var tempZipPath = $"{zipPath}_tmp";

            await NativeZipService.SaveZip(tempZipPath, await GetFilesNamesAndPaths(folder), EncryptionPassword);

            var config = await EFormStorageManager.GetConfig(folder);
            // The config is read, changed and saved back, so the stored zip date matches this zip
            // rather than any earlier one.
            config.ZipCreatedDate = DateTime.Now;
            await EFormStorageManager.SaveConfig(config, folder);

            if (enableEncryptionFile)
            {
                await NativeZipService.PgpEncryptZip(tempZipPath, encryptionFilePublicKey, zipPath);
            }
            else
            {
                // Here the attachment count for EncryptZip comes from the number of image IDs in
                // the config.
                await NativeZipService.EncryptZip(tempZipPath, config.ImageIds.Count, EncryptionPassword, zipPath);
            }

            try
            {
                var fileToDelete = await FileSystem.Current.GetFileFromPathAsync(tempZipPath);
                // The null-conditional skips deletion when the file lookup returns null; other
                // failures are only reported as warnings.
                await fileToDelete?.DeleteAsync();
            }
            catch (Exception ex)
            {
                Insights.Report(ex, Insights.Severity.Warning);
            }

            await AddToBackgroundSync(syncFolderPath, folder, ZipName, "config");
            await folder.DeleteAsync();
        }

        /// <summary>
        /// Maps each file name to its path for the zipper. The config file is excluded because it
        /// is queued next to the zip rather than inside it.
        /// </summary>
        private static async Task<Dictionary<string, string>> GetFilesNamesAndPaths(IFolder folder)
        {
            var files = await folder.GetFilesAsync();
            return files.Where(file => file.Name != "config").ToDictionary(file => file.Name, file => file.Path);
        }

        /// <summary>
        /// Creates sync/&lt;user name&gt;/&lt;folderName&gt;, reusing folders that already exist.
        /// It moves the zip and config file there, then sends a FilesToSync message with Update set
        /// so subscribers can refresh their pending count.
        /// </summary>
        private static async Task AddToBackgroundSync(string folderName, IFolder eformFolder, string zipFileName, string configFileName)
        {
            var folder = await GetBackgroundSyncFolder();
            var syncing = await folder.CreateFolderAsync(SessionManager.Session.User.UserName, CreationCollisionOption.OpenIfExists);
            var newFolder = await syncing.CreateFolderAsync(folderName, CreationCollisionOption.OpenIfExists);
            var zipFile = await eformFolder.GetFileAsync(zipFileName);
            var configFile = await eformFolder.GetFileAsync(configFileName);
            await zipFile.MoveAsync(System.IO.Path.Combine(newFolder.Path, zipFileName));
            await configFile.MoveAsync(System.IO.Path.Combine(newFolder.Path, configFileName));
            var fileToSync = new FilesToSync() { Update = true };
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(fileToSync);
        }

        /// <summary>
        /// Returns null without calling the server when the connection check fails.
        /// </summary>
        public static async Task<EndPoint> PingIfCanSubmit(string sessionToken, EndPoint eformEndPoint, string operationId)
        {
            bool isConnected = false;
            bool isConnectionGood = false;
            if (CheckInternetConnection(ref isConnected, ref isConnectionGood))
            {
                // IMEI and ICCID default to empty strings. They are filled only when the current
                // environment's Miscellaneous map has the IMEI_1 and SimSerialNumber_1 keys.
                var tempIMEI = "";
                var tempICCID = "";
                if (SessionManager.CurrentEnviroment != null && SessionManager.CurrentEnviroment.Miscellaneous != null &&
                    SessionManager.CurrentEnviroment.Miscellaneous.ContainsKey("IMEI_1"))
                {
                    tempIMEI = SessionManager.CurrentEnviroment.Miscellaneous["IMEI_1"];
                }
                if (SessionManager.CurrentEnviroment != null && SessionManager.CurrentEnviroment.Miscellaneous != null &&
                    SessionManager.CurrentEnviroment.Miscellaneous.ContainsKey("SimSerialNumber_1"))
                {
                    tempICCID = SessionManager.CurrentEnviroment.Miscellaneous["SimSerialNumber_1"];
                }
                return await GetOperationEndPoint(SessionManager.Session.SessionToken, eformEndPoint, operationId, tempIMEI, tempICCID);
            }
            return null;
        }

        /// <summary>
        /// Uploads every queued submission for the current user. Folders the server accepts are
        /// deleted; folders it rejects stay for the next run. A version or telephony validation
        /// failure, or any error once the session is invalid, aborts the loop and leads to a dialog
        /// that sends the user to Login and clears the session.
        /// </summary>
        public static async Task SyncInBackGround()
        {
            try
            {
                // With no connection or no valid session there is nothing to do, so the background
                // service is stopped rather than left polling.
                if (!CrossConnectivity.Current.IsConnected || !SessionManager.IsSessionValid())
                {
                    ServiceManager.BackgroundService.Stop();
                    return;
                }
                var notificationService = SimpleIoc.Default.GetInstance<INotificationService>();
                // A pending request for new operations is started before uploading and is not
                // awaited.
                if (notificationService.HasReceivedRequestForNewOperations())
                {
                    notificationService.ProcessPushOperationUpdateNotificationAsync(null);
                }
                var backgroundSyncFolder = await GetBackgroundSyncFolder();
                var userEformFolder = await backgroundSyncFolder.GetFolderAsync(SessionManager.Session.User.UserName);
                // A user with no sync folder has nothing queued; this return does not stop the
                // background service.
                if (userEformFolder == null)
                    return;
                var folders = await userEformFolder.GetFoldersAsync();
                // An empty queue also stops the background service.
                if (folders == null || (folders != null && folders.Count == 0))
                {
                    ServiceManager.BackgroundService.Stop();
                    return;
                }
                // The guard comes after the folder checks, so a run that finds nothing queued
                // never sets the flag.
                if (IsSyncing) return;
                IsSyncing = true;
                var telephonyData = DeviceDataService.GetTelephonyData();

                // Each folder's endpoint, eform ID, zip name, start time, zip date and encryption
                // flag are read from its own stored data. A retry therefore sends the same values
                // the original Submit would have sent.
                foreach (var folder in folders)
                {
                    try
                    {
                    var eformEndpoint = await EFormStorageManager.GetEndPoint(folder);
                    var eformID = await EFormStorageManager.GetEFormID(folder);

                    var submissionEndpoint =
                        await
                            PingIfCanSubmit(SessionManager.Session.SessionToken,
                                eformEndpoint, eformID);
                    var attachmentCount = await EFormStorageManager.GetAttachmentCount(folder);
                    var zipName = await EFormStorageManager.GetZipName(folder);
                    var zipPath = System.IO.Path.Combine(folder.Path, zipName);
                    
                    var formStartTime = await EFormStorageManager.GetEFormStartTime(folder);

                    var config = await EFormStorageManager.GetConfig(folder);

                    var zipCreatedDate = config.ZipCreatedDate;

                    var enableEncryptionFile = config.EnableEncryptionFile;

                    byte[] zip;
                    if (enableEncryptionFile)
                    {
                        var f = await FileSystem.Current.GetFileFromPathAsync(zipPath);
                        var stream = await f.OpenAsync(PCLStorage.FileAccess.Read);
                        zip = new byte[stream.Length];
                        stream.Read(zip, 0, (int)stream.Length);
                        stream.Dispose();
                    }
                    else
                    {
                        zip = await NativeZipService.LoadZip(zipPath, EncryptionPassword);
                    }
                    // No progress reporter is passed for a background upload, and the longer
                    // background timeout applies.
                    var processSuccess = await WebService.Processsubmission(SessionManager.Session, submissionEndpoint, eformID, attachmentCount, zipName,
                        telephonyData.SimSerialNumber, telephonyData.IMEI, zip, zipCreatedDate,
                        enableEncryptionFile, null, ProcessSubmissionBackgroundTimeOut, formStartTime);

                    if (processSuccess)
                    {
                        // The folder is deleted only on success, and the message lets listeners
                        // update their pending count.
                        await folder.DeleteAsync();

                        var fileToSync = new FilesToSync() { Update = true };
                        GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(fileToSync);
                    }
                    }
                    catch (Exception ex) when (!(ex is VersionValidationException) && !(ex is TelephonyDataValidationException) && SessionManager.IsSessionValid())
                    {
                        // Per-folder errors land here only while the session is valid and they are
                        // not version or telephony failures. They are reported and the loop moves
                        // on to the next folder. All others escape to the handlers below and stop
                        // the loop.
                        Insights.Report(ex);
                    }
                }
                // Not reached when an exception escapes the loop; those handlers reset the flag
                // themselves.
                IsSyncing = false;
            }
            catch (VersionValidationException ex)
            {
                // A direct download link leads to an update dialog whose callback starts the APK
                // download. Any other version failure shows the message and logs the user out.
                if (ex.UrlIsDirectLink)
                {
                    await DialogService.ShowAppUpdateDialogWithLockOnUIThread(LocalizationService.GetTextFor(LC.message_wait_for_apk_download_dialog), LocalizationService.GetTextFor(LC.button_cancel), async () =>
                    {
                        IsSyncing = false;
                        BackgroundService.DownloadNewApk(ex.UrlLink, ex.UrlIsDirectLink);
                    });
                }
                else
                {
                    await
                        DialogService.ShowErrorOnUIThread(ex.Message, null, null,
                            buttonConfirmText: LocalizationService.GetTextFor(LC.button_confirm),
                            afterHideCallback: async () =>
                            {
                                // The session is cleared and logout runs on a separate task, so
                                // the navigation does not wait for the network call.
                                IsSyncing = false;
                                NavigationService.NavigateTo("Login");
                                var aux = SessionManager.Session;
                                SessionManager.Session = null;
                                Task.Run(() => WebService.Logout()); // application POSTs 'logout' request
                            });
                }
            }
            catch (TelephonyDataValidationException ex)
            {
                // A telephony validation failure shows the helpdesk number from the exception,
                // then logs the user out when the dialog closes.
                await
                    DialogService.ShowErrorOnUIThread(LocalizationService.GetTextFor(LC.message_telephony_failed_exception), ex.HelpdeskNumber, LocalizationService.GetTextFor(LC.error_webservice_helpdesk), LocalizationService.GetTextFor(LC.button_confirm),
                        () =>
                        {
                            IsSyncing = false;
                            NavigationService.NavigateTo("Login");
                            var aux = SessionManager.Session;
                            SessionManager.Session = null;
                            Task.Run(() => WebService.Logout()); // application POSTs 'logout' request
                        });
            }
            catch (Exception ex)
            {
                // While the session is still valid the error is only reported. Otherwise the user
                // is shown the message and sent back to Login.
                if (SessionManager.IsSessionValid())
                {
                    IsSyncing = false;
                    Insights.Report(ex);
                }
                else
                {
                    await
                        DialogService.ShowErrorOnUIThread(ex.Message, null, null,
                            buttonConfirmText: LocalizationService.GetTextFor(LC.button_confirm),
                            afterHideCallback: () =>
                            {
                                IsSyncing = false;
                                NavigationService.NavigateTo("Login");
                                var aux = SessionManager.Session;
                                SessionManager.Session = null;
                                Task.Run(() => WebService.Logout()); // application POSTs 'logout' request
                            });
                }
            }
        }

        /// <summary>
        /// Number of queued submissions for the current user: one per subfolder. It returns 0 when
        /// the user's folder is missing or any lookup throws, for example when there is no session.
        /// </summary>
        public static async Task<int> FilesToSyncCount()
        {
            try
            {
                var backgroundSyncFolder = await GetBackgroundSyncFolder();
                var userEformFolder = await backgroundSyncFolder.GetFolderAsync(SessionManager.Session.User.UserName);
                if (userEformFolder == null)
                    return 0;
                var folders = await userEformFolder.GetFoldersAsync();
                return folders.Count;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// OpenIfExists keeps existing queued submissions when the folder is first opened.
        /// </summary>
        public static async Task<IFolder> GetBackgroundSyncFolder()
        {
            var result = _backgroundSyncFolder ?? (_backgroundSyncFolder = await FolderBase.CreateFolderAsync(SyncFolderName, CreationCollisionOption.OpenIfExists));
            return result;
        }

        /// <summary>
        /// Builds history entries for queued submissions whose archive date falls within start and
        /// end, both inclusive, and whose process ID is in processIds. A queued submission that
        /// cannot be read is skipped; any other error stops the scan and returns the entries
        /// collected up to that point.
        /// </summary>
        public static async Task<List<HistoryLogEntry>> PendentFilesInfoWithPid(string[] processIds, DateTime start, DateTime end)
        {
            var pendentFiles = new List<HistoryLogEntry>();
            try
            {
                var backgroundSyncFolder = await GetBackgroundSyncFolder();
                var sessionFolder = await backgroundSyncFolder.GetFolderAsync(SessionManager.Session.User.UserName);
                if (sessionFolder == null)
                {
                    return pendentFiles;

                }
                var folders = await sessionFolder.GetFoldersAsync();
                foreach (var folder in folders)
                {
                    try
                    {
                    Config config = await EFormStorageManager.GetConfig(folder);
                    var creationDate = config.ZipCreatedDate;
                    var currentProcessId = config.ProcessId;
                    if (creationDate >= start
                        && creationDate <= end
                        && processIds.Contains(currentProcessId))
                    {
                        // "Creation Date" is added first, so a log field with the same key cannot
                        // replace it. The zip date is converted to UTC and formatted as
                        // day/month/year.
                        Dictionary<string, string> aux =
                            new Dictionary<string, string> { { "Creation Date", creationDate.ToUniversalTime().ToString("dd/MM/yyyy") } };
                        foreach (KeyValuePair<string, string> item in config.UseInLogFields)
                        {
                            if (!aux.ContainsKey(item.Key))
                            {
                                aux.Add(item.Key, item.Value);
                            }
                        }
                        // The fields are copied into a new dictionary, so each entry owns its own
                        // map.
                        pendentFiles.Add(new HistoryLogEntry
                        {
                            Title = config.EformName,
                            Fields = new Dictionary<string, string>(aux)
                        });
                    }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }

            return pendentFiles;
        }

    }


}
