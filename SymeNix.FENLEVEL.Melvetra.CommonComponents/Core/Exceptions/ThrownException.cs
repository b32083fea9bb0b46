using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions
{
    /// <summary>
    /// An error the program shows or sends on: its message, the cause and the data it concerned.
    /// Messages holds the message of this error and of each inner one, outermost first.
    /// </summary>
    [Serializable]
    public class ThrownException : Exception
    {
        public List<string> Messages { get; set; }

        public object Parameters { get; set; }

        /// <summary>The message to show the user (MessageBoxEx).</summary>
        public string ErrorMessage
        {
            get { return Message; }
        }

        public ThrownException() : this(null, null, null) { }

        public ThrownException(string message) : this(message, null, null) { }

        public ThrownException(string message, Exception innerException) : this(message, innerException, null) { }

        public ThrownException(string message, object parameters) : this(message, null, parameters) { }

        public ThrownException(string message, Exception innerException, object parameters)
            : base(message, innerException)
        {
            Parameters = parameters;
            Messages = new List<string>();
            for (Exception ex = this; ex != null; ex = ex.InnerException)
            {
                Messages.Add(ex.Message);
            }
        }

        protected ThrownException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            Messages = (List<string>)info.GetValue("Messages", typeof(List<string>));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Messages", Messages, typeof(List<string>));
        }
    }

    /// <summary>
    /// An error already dealt with (e.g. the user declined to sign in again): callers stop
    /// without showing anything.
    /// </summary>
    [Serializable]
    public class SilentException : Exception
    {
        public SilentException() { }

        protected SilentException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// A failed sign-in. The code (a LoginExceptionCodeEnum name) is the message of the inner
    /// exception, where the login page looks for it.
    /// </summary>
    [Serializable]
    public class LoginException : ThrownException
    {
        public LoginException(string code) : base(code, new Exception(code)) { }

        /// <summary>The code given to the constructor; null when it names no LoginExceptionCodeEnum value.</summary>
        public LoginExceptionCodeEnum? LoginExceptionCode
        {
            get
            {
                LoginExceptionCodeEnum code;
                return Enum.TryParse(Message, out code) && Enum.IsDefined(typeof(LoginExceptionCodeEnum), code) ? code : (LoginExceptionCodeEnum?)null;
            }
        }

        protected LoginException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Reasons of a failed sign-in or password change; the client shows the resource
    /// "LOGIN_EXCEPTION_" + name.
    /// </summary>
    public enum LoginExceptionCodeEnum
    {
        NO_USER_FOUND,
        UserNameEmpty,
        PasswordEmpty,
        UserNameNonRiconosciuto,
        PasswordNonCorretta,
        CredenzialiNonValide,
        IncorrectCredential,
        UtenteDisabilitato,
        UtenteNonAbilitatoCentro,
        Expired,
        OldPasswordEmpty,
        NuovaPasswordEmpty,
        ConfermaPasswordEmpty,
        DifformitaPassword,
        VecchiaPasswordErrata,
        LaNuovaPasswordDeveEssereDiversaDallaVecchiaPassword,
        LunghezzaPasswordErrata
    }
}
