// Written for the build: the exception the centre's services throw with a reply code (the client UI's
// service controller answers with its Code and Message).
using System;

namespace ALROREN.Center.Comm
{
    public class CenterException : Exception
    {
        public int Code { get; private set; }

        public CenterException(int code, string message) : base(message)
        {
            Code = code;
        }
    }
}
