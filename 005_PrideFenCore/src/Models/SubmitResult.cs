using System;

namespace PrideFen.Core.Models
{
    [Preserve(AllMembers = true)]
    public class SubmitResult
    {
        /// <summary>
        /// Artigo enviado com sucesso, false se tiver ocorrida alguma exceção
        /// </summary>
        public bool Success;

        /// <summary>
        /// Mensagem a mostrar ao utilizador
        /// </summary>
        public string Message;

        /// <summary>
        /// Exceção ocorrida ao submeter
        /// </summary>
        public Exception FailureException;

        /// <summary>
        /// Result of a submission; Message and FailureException are left null.
        /// </summary>
        public SubmitResult(bool success)
        {
            Success = success;
        }

        /// <summary>
        /// Used when a message should be shown to the user.
        /// </summary>
        public SubmitResult(bool success, string message)
        {
            Success = success;
            Message = message;
        }
    }
}
