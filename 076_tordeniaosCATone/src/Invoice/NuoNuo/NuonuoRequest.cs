/*
 * Request state made of an identity string and a _fpqqlsh list of strings; both stay null until
 * assigned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.NuoNuo
{
    public partial class NuoNuoRequest
    {
        private string _identity;

        private List<string> _fpqqlsh;
    }
}
