using System;
using System.Collections.Generic;
using PrideFen.Core.Models;

namespace PrideFen.Core.Managers
{
    public class Config
    {
        /// <summary>
        /// Starts as an empty list, so a new Config can add ids without a null check.
        /// </summary>
        public List<string> ImageIds = new List<string>();

        /// <summary>
        /// Document Id on server side
        /// </summary>
        public string EformID;
        public string ProcessId;
        public string DocumentId;

        /// <summary>
        /// Name of the eForm
        /// </summary>
        public string EformName;

        /// <summary>
        /// Name of the zip that may be uploaded
        /// </summary>
        public string ZipName;

        /// <summary>
        /// Data de creacion del lzip en disco
        /// </summary>
        public DateTime ZipCreatedDate;

        /// <summary>
        /// Indicator used to know if the log file is encrypted or not
        /// </summary>
        public bool EnableEncryptionFile;

        /// <summary>
        /// Holds the enum's zero value until set.
        /// </summary>
        public EformStorageState State;

        /// <summary>
        /// WCFEndpoint Path Configuration
        /// </summary>
        public EndPoint Endpoint;

        /// <summary>
        /// This flag is to know if this eForm has some textbox types.
        /// </summary>
        public bool HasText;

        /// <summary>
        /// Time at which the eform was loaded or created
        /// </summary>
        public DateTime StartTime;

        /// <summary>
        /// Unlike ImageIds, this has no initializer and stays null until assigned.
        /// </summary>
        public Dictionary<string, string> UseInLogFields;
    }
}
