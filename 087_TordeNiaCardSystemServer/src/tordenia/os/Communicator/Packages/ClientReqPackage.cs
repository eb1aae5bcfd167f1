/*
 * Serializable abstract base that marks request packages sent by clients, adding no members to
 * ReqPackage.
 */
using System;
using TordeNia.CardSystem.Server.Packages;

namespace tordenia.os.Communicator.Packages {
  [Serializable]
  public abstract class ClientReqPackage : ReqPackage {
    protected ClientReqPackage() {
    }
  }
}
