/*
 * Mirrors personnel card changes into the local user and card records on a background thread that
 * starts after the base communicator starts. Every 5 seconds while the status is other than
 * connected, the thread reads the personnel card rows and applies each one by its Opera code: "I"
 * creates the user if needed and issues a card, "U" renames the user, and "D" cancels the card and
 * deletes the user. When an operation succeeds, the row's personnel status is updated, and for
 * issued cards its attendance status as well. Every outcome goes to the file log and the list view
 * through PrintLog.
 */
using System;
using System.Threading;
using tordenia.os.Acss.Card;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.Zalronia;
using tordenia.os.Pub.User;
using tordenia.os.Util;

namespace tordenia.WSConsole
{
    public class ClientCommunicatorZalronia : ClientCommunicatorDefault
    {
        public ClientCommunicatorZalronia(string ip, int port)
            : base(ip, port)
        {
        }

        /// <summary>
        /// The base start-up runs before the merge thread starts; the thread is background, so it
        /// does not hold the process open.
        /// </summary>
        protected override void StartProcess()
        {
            base.StartProcess();

            Thread thread = new Thread(MergePersonnelInfo) {IsBackground = true};
            thread.Start();
        }

        public override void Close()
        {
            base.Close();
        }

        /// <summary>
        /// result picks Info or Error level for both outputs; strLog goes to the file log and
        /// strView to the list view, which lets callers send a stack trace to one and a message to
        /// the other.
        /// </summary>
        private void PrintLog(bool result, string strLog, string strView)
        {
            if (result)
            {
                Logger.GetRoot().Info(strLog);
                LogListView.Info(LogType.LT_COMMUNICATOR, strView);
            }
            else
            {
                Logger.GetRoot().Error(strLog);
                LogListView.Error(LogType.LT_COMMUNICATOR, strView);
            }
        }

        private static string ToHexString(string decStr)
        {
            // The card number is read as a decimal number; "255" becomes "FF", padded to
            // "000000FF" by x8 and then to "00000000000000FF". A non-numeric card number throws,
            // and that row is skipped for this pass.
            long l = Convert.ToInt64(decStr);
            var hexStr = l.ToString("x8").ToUpper();
            return hexStr.Replace("-", "").PadLeft(16, '0');
        }

        private void MergePersonnelInfo()
        {
            string strTemp;
            // Services are resolved once and reused on every pass.
            var personnelCardService = ObjectFactory.GetService<PersonnelCardService>();
            var userService = ObjectFactory.GetService<UserService>();
            var cardService = ObjectFactory.GetService<CardService>();
            var pubCardService = ObjectFactory.GetService<tordenia.os.Pub.Card.CardService>();
            var personnelService = ObjectFactory.GetService<PersonnelService>();
            var attendanceService = ObjectFactory.GetService<AttendanceService>();

            try
            {
                // An exception thrown by a single row is logged and that row is skipped; any other
                // exception is logged and rethrown, which ends this thread.
                while (Status != CommunicatorStatus.CS_CONNECTED)
                {
                    // A null list restarts the loop at once, without the 5 s pause below.
                    var lstCard = personnelCardService.GetPersonnelCards();
                    if(lstCard == null)
                        continue;

                    foreach (var card in lstCard)
                    {
                        try
                        {
                        // Rows with any other Opera value match no case, so nothing is done and no
                        // status is updated.
                        switch (card.Opera)
                        {
                            case "I":
                                var isExist = userService.IsExistFromIdentityNo(card.PersonNo);
                                // An existing user is logged at error level, but isExist stays
                                // true, so a card is still issued for that user.
                                if (isExist)
                                {
                                    strTemp = string.Format("用户已存在[{0}]:[{1}]", card.PersonNo, card.PersonName);
                                    PrintLog(false, strTemp, strTemp);
                                }
                                else
                                {
                                    UserModel userModel = new UserModel();
                                    // PersonNo fills the user number, identity number and mobile
                                    // alike; the identity type is fixed and every date field is
                                    // set to now.
                                    userModel.UserNo = card.PersonNo;
                                    userModel.FstName = card.PersonName;
                                    userModel.IdentityNo = card.PersonNo;
                                    userModel.Mobile = card.PersonNo;
                                    userModel.IdentityType = "1";
                                    userModel.CompanyEnterTime = DateTime.Now;
                                    userModel.OperDate = DateTime.Now;
                                    userModel.CreateDate = DateTime.Now;
                                    userModel.Birthday = DateTime.Now;
                                    // isExist now holds the insert result, so a card is issued
                                    // only when the insert reports success.
                                    isExist = userService.InsertUserInfo(userModel);

                                    strTemp = string.Format("添加新用户[{0}]:[{1}]", card.PersonNo, card.PersonName);
                                    PrintLog(true, strTemp, strTemp);
                                }

                                if (isExist)
                                {
                                    var cardModel = new CardModel();
                                    // CardID holds the hexadecimal form from ToHexString while
                                    // CardNo keeps the decimal text; the grant id and expiry date
                                    // are read from configuration for each card.
                                    cardModel.CardID = ToHexString(card.CardNo);
                                    cardModel.CardNo = card.CardNo;
                                    cardModel.UserNo = card.PersonNo;
                                    cardModel.GrantID = Convert.ToInt32(Config.Get("zalronia.grant.default"));
                                    cardModel.IssueDate = DateTime.Now;
                                    cardModel.StartDate = DateTime.Now;
                                    cardModel.ExpiryDate = Convert.ToDateTime(Config.Get("zalronia.grant.expirydate")); ;
                                    var res = cardService.SaveCard(cardModel);

                                    // ErrCode 0 means the card was saved; only then are both the
                                    // personnel row (Pid) and the attendance row (Aid) statuses
                                    // updated, so a failed issue leaves both unchanged.
                                    if (res.ErrCode == 0)
                                    {
                                        personnelService.UpdateStatus(card.Pid);
                                        attendanceService.UpdateStatus(card.Aid);
                                        strTemp = string.Format("发行卡成功[{0}]:[{1}]:[{2}]", card.PersonNo, card.PersonName, card.CardNo);
                                        PrintLog(true, strTemp, strTemp);
                                    }
                                    else
                                    {
                                        strTemp = string.Format("发行卡失败[{0}]:[{1}]:[{2}]", card.PersonNo, card.PersonName, card.CardNo);
                                        PrintLog(false, strTemp, strTemp);
                                    }
                                }
                                break;
                            case "U":
                                // On a successful rename only the personnel status is updated; the
                                // attendance status is not touched in this case.
                                var isUpdated = userService.UpdateUserName(card.PersonNo, card.PersonName);
                                if (isUpdated)
                                {
                                    strTemp = string.Format("更新用户成功[{0}]:[{1}]", card.PersonNo, card.PersonName);
                                    personnelService.UpdateStatus(card.Pid);
                                }
                                else
                                {
                                    strTemp = string.Format("更新用户失败[{0}]:[{1}]", card.PersonNo, card.PersonName);
                                }
                                PrintLog(isUpdated, strTemp, strTemp);
                                break;
                            case "D":
                                // The card is cancelled first; the status update and user deletion
                                // happen only when cancellation returns ErrCode 0, so a failed
                                // cancellation keeps the user.
                                var resLogoutCard = pubCardService.LogoutCard(card.CardNo);
                                if (resLogoutCard.ErrCode == 0)
                                {
                                    strTemp = string.Format("注销卡成功[{0}]:[{1}]:[{2}]", card.PersonNo, card.PersonName, card.CardNo);
                                    PrintLog(true, strTemp, strTemp);
                                    // The personnel status is updated before the delete, so it
                                    // changes even when the user deletion fails.
                                    personnelService.UpdateStatus(card.Pid);
                                    var isDeleted = userService.DeleteFromIdentityNo(card.PersonNo);
                                    strTemp = isDeleted
                                        ? string.Format("删除用户成功[{0}]:[{1}]:[{2}]", card.PersonNo, card.PersonName, card.CardNo)
                                        : string.Format("删除用户失败[{0}]:[{1}]:[{2}]", card.PersonNo, card.PersonName, card.CardNo);
                                    PrintLog(isDeleted, strTemp, strTemp);
                                }
                                else
                                {
                                    strTemp = string.Format("注销卡失败[{0}]:[{1}]:[{2}]", card.PersonNo, card.PersonName, card.CardNo);
                                    PrintLog(true, strTemp, strTemp);
                                }
                                break;
                        }
                        }
                        catch (Exception ex)
                        {
                            PrintLog(false, ex.StackTrace, ex.Message);
                        }
                    }

                    // Five-second pause between passes over the rows.
                    Thread.Sleep(5000);
                }
            }
            catch (Exception ex)
            {
                PrintLog(false, ex.StackTrace, ex.Message);
                throw;
            }
        }
    }
}
