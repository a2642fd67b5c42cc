/*
 * Holds string keys grouped into regions named for kinds of storage. The regions only label the
 * groups and have no effect on the values.
 */
namespace PrideFen.Repository
{
    public static class RepositoryConstants
    {
        #region Storage

		/// <summary>
		/// The spelling of each value is the actual key, so renaming a constant is safe, but
		/// changing its string separates it from anything already stored under the old text.
		/// </summary>
		public const string NOTIFICATIONSOPERATION = "notifications_op";
        public const string HISTORYLOG = "history_log";
        public const string TUTORIAL = "tutorial";

        #endregion

        #region Secure Storage
        /// <summary>
        /// SESSION_TOKEN and SESSION_TOKEN_BACKUP are different strings, so entries under one never
        /// overwrite the other.
        /// </summary>
        public const string SESSION_TOKEN = "session_token";
        #endregion

        #region Settings
        //Session and User Data 
        public const string SESSION = "session_data";
        public const string USER = "user_data";

        //Operations
        public const string OPERATIONS = "operations";
        public const string NEWOPERATIONS = "new_operations";
        public const string EFORMS = "eforms";
        public const string OPERATIONS_ENDPOINT = "operations_endpoint";


        //Push
        public const string PUSH_SETTINGS = "PushSettings";

        //PhoneVerification
        public const string TELEPHONYDATAVALIDATION = "TelephonyDataValidation";
        public const string REFRESH_OPERATIONS = "refresh_operations";

		//BestPractices
        public const string BEST_PRACTICES = "best_practices";
        
        #endregion

        // Common
        public const string SESSION_TOKEN_BACKUP = "session_token_backup";
    }
}
