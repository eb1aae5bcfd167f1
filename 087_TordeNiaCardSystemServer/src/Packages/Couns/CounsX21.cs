/*
 * Request and response packets for command 33 (0x21). Both carry the same 28-byte user record:
 * card number in bytes 0–9, name in 10–19, holiday type at 20, eight pass-period flags in byte 21,
 * and the expiry date as six ASCII digits in 22–27. Each property reads or writes its own slice of
 * Data in place, so setting one field leaves the others as they were. Both classes use the key
 * "33", and the response adds a readable summary through ToDesc.
 */
using System;
using System.Collections.Generic;
using TordeNia.CardSystem.Server.Models;

namespace TordeNia.CardSystem.Server.Packages.Couns
{
    /// <summary>
    /// 修改用户信息请求
    /// </summary>
    public class X21ReqPackage : CounsReqPackage
    {
        public X21ReqPackage()
        {
            this.Command = 33;
            this.ReqRes = (byte)PkgTypes.Request;//0请求
            // Data is sized once here to the full 28 bytes. Every property works at fixed offsets
            // in this array, so a shorter array assigned to Data makes them throw.
            this.Data = new byte[28];
            this.PackageKeyValue = 33.ToString();
        }
        #region 属性
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNo
        {
            // Decodes the 10 bytes at offset 0 with BytesToCardNo.
            get { return CounsByteConvert.BytesToCardNo(this.Data, 0, 10); }
            set
            {
                // CardNoToBytes is asked for a 10-byte field, which CopyTo writes over bytes 0–9.
                byte[] bCardNo = CounsByteConvert.CardNoToBytes(value, 10);
                bCardNo.CopyTo(this.Data, 0);
            }
        }
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name
        {
            get
            {
                // The name uses the 10 bytes at offset 10, decoded and encoded by ByteConvert's
                // fixed-width helpers.
                return ByteConvert.BytesToStringFix(this.Data, 10, 10);
            }
            set
            {
                // StringToBytesFixEmpty is asked for a 10-byte field, which CopyTo places at
                // offset 10 in front of the holiday byte.
                byte[] bName = ByteConvert.StringToBytesFixEmpty(value, 10);
                bName.CopyTo(this.Data, 10);
            }
        }
        /// <summary>
        /// 节假日类型
        /// </summary>
        public byte Holiday
        {
            // The holiday type is passed through as the raw byte at offset 20, with no range
            // check.
            get { return this.Data[20]; }
            set { this.Data[20] = value; }
        }
        /// <summary>
        /// 通行权限1  通行时段1(0可通行 1不可通行)
        /// </summary>
        public bool PassRight1
        {
            // Each PassRightN property works on its own one-bit field of byte 21, at position N−1
            // as passed to GetBitValue and SetBitValue. True means that bit is 1, which the
            // summary marks as not allowed to pass.
            get { return this.Data[21].GetBitValue(0, 1) == 1; }
            set
            {
                // True is written as 1 and false as 0, and the byte returned by SetBitValue
                // replaces byte 21.
                byte bvalue = (byte)(value ? 1 : 0);
                this.Data[21] = this.Data[21].SetBitValue(bvalue, 0, 1);
            }
        }
        /// <summary>
        /// 通行权限2  通行时段2(0可通行 1不可通行)
        /// </summary>
        public bool PassRight2
        {
            get { return this.Data[21].GetBitValue(1, 1) == 1; }
            set
            {
                byte bvalue = (byte)(value ? 1 : 0);
                this.Data[21] = this.Data[21].SetBitValue(bvalue, 1, 1);
            }
        }
        /// <summary>
        /// 通行权限3  通行时段3(0可通行 1不可通行)
        /// </summary>
        public bool PassRight3
        {
            get { return this.Data[21].GetBitValue(2, 1) == 1; }
            set
            {
                byte bvalue = (byte)(value ? 1 : 0);
                this.Data[21] = this.Data[21].SetBitValue(bvalue, 2, 1);
            }
        }
        /// <summary>
        /// 通行权限4  通行时段4(0可通行 1不可通行)
        /// </summary>
        public bool PassRight4
        {
            get { return this.Data[21].GetBitValue(3, 1) == 1; }
            set
            {
                byte bvalue = (byte)(value ? 1 : 0);
                this.Data[21] = this.Data[21].SetBitValue(bvalue, 3, 1);
            }
        }
        /// <summary>
        /// 通行权限5  通行时段5(0可通行 1不可通行)
        /// </summary>
        public bool PassRight5
        {
            get { return this.Data[21].GetBitValue(4, 1) == 1; }
            set
            {
                byte bvalue = (byte)(value ? 1 : 0);
                this.Data[21] = this.Data[21].SetBitValue(bvalue, 4, 1);
            }
        }
        /// <summary>
        /// 通行权限6  通行时段6(0可通行 1不可通行)
        /// </summary>
        public bool PassRight6
        {
            get { return this.Data[21].GetBitValue(5, 1) == 1; }
            set
            {
                byte bvalue = (byte)(value ? 1 : 0);
                this.Data[21] = this.Data[21].SetBitValue(bvalue, 5, 1);
            }
        }
        /// <summary>
        /// 通行权限7  通行时段7(0可通行 1不可通行)
        /// </summary>
        public bool PassRight7
        {
            get { return this.Data[21].GetBitValue(6, 1) == 1; }
            set
            {
                byte bvalue = (byte)(value ? 1 : 0);
                this.Data[21] = this.Data[21].SetBitValue(bvalue, 6, 1);
            }
        }
        /// <summary>
        /// 通行权限8  通行时段8(0可通行 1不可通行)
        /// </summary>
        public bool PassRight8
        {
            get { return this.Data[21].GetBitValue(7, 1) == 1; }
            set
            {
                byte bvalue = (byte)(value ? 1 : 0);
                this.Data[21] = this.Data[21].SetBitValue(bvalue, 7, 1);
            }
        }
        /// <summary>
        /// 卡片有效日期
        /// </summary>
        public DateTime ExpireDate
        {
            get
            {
                // Bytes 22–27 must hold six ASCII digits; a freshly zeroed payload makes int.Parse
                // throw.
                byte[] dt = new byte[6];
                Array.Copy(Data, 22, dt, 0, 6);
                // The stored day is one day after the expiry, so reading subtracts a day and
                // writing adds one. A card valid through day N is sent as day N+1.
                return BytesToDate(dt).AddDays(-1);
            }
            set
            {
                // The day is added before formatting, so the month or year rolls over when N is
                // the last day of one.
                byte[] dt = DateToBytes(value.AddDays(1));
                Array.Copy(dt, 0, Data, 22, 6);
            }
        }
        #endregion

    }

    /// <summary>
    /// 修改用户
    /// </summary>
    public class X21ResPackage : CounsResPackage
    {
        public X21ResPackage()
        {
            this.Command = 33;
            this.ReqRes = (byte)PkgTypes.Response;
            // Uses the same 28-byte layout as X21ReqPackage, and the key made from the command is
            // "33".
            this.Data = new byte[28];
            this.PackageKeyValue = this.Command.ToString();
        }
        #region 属性
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNo
        {
            // Card number, name, holiday, pass-period bits and expiry use the same offsets and
            // encoding as X21ReqPackage, so a layout change has to be made in both classes.
            get { return CounsByteConvert.BytesToCardNo(this.Data, 0, 10); }
            set
            {
                byte[] bCardNo = CounsByteConvert.CardNoToBytes(value, 10);
                bCardNo.CopyTo(this.Data, 0);
            }
        }
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name
        {
            get
            {
                // Reads the same 10-byte name field at offset 10 as the request does.
                return ByteConvert.BytesToStringFix(this.Data, 10, 10);
            }
            set
            {
                byte[] bName = ByteConvert.StringToBytesFixEmpty(value, 10);
                bName.CopyTo(this.Data, 10);
            }
        }
        /// <summary>
        /// 节假日类型
        /// </summary>
        public byte Holiday
        {
            get { return this.Data[20]; }
            set { this.Data[20] = value; }
        }
        /// <summary>
        /// 通行权限1  通行时段1(0可通行 1不可通行)
        /// </summary>
        public bool PassRight1
        {
            // This is bit field 0 of byte 21; PassRight2 to PassRight8 use positions 1 to 7.
            get { return this.Data[21].GetBitValue(0, 1) == 1; }
            set
            {
                byte bvalue = (byte)(value ? 1 : 0);
                this.Data[21] = this.Data[21].SetBitValue(bvalue, 0, 1);
            }
        }
        /// <summary>
        /// 通行权限2  通行时段2(0可通行 1不可通行)
        /// </summary>
        public bool PassRight2
        {
            get { return this.Data[21].GetBitValue(1, 1) == 1; }
            set
            {
                byte bvalue = (byte)(value ? 1 : 0);
                this.Data[21] = this.Data[21].SetBitValue(bvalue, 1, 1);
            }
        }
        /// <summary>
        /// 通行权限3  通行时段3(0可通行 1不可通行)
        /// </summary>
        public bool PassRight3
        {
            get { return this.Data[21].GetBitValue(2, 1) == 1; }
            set
            {
                byte bvalue = (byte)(value ? 1 : 0);
                this.Data[21] = this.Data[21].SetBitValue(bvalue, 2, 1);
            }
        }
        /// <summary>
        /// 通行权限4  通行时段4(0可通行 1不可通行)
        /// </summary>
        public bool PassRight4
        {
            get { return this.Data[21].GetBitValue(3, 1) == 1; }
            set
            {
                byte bvalue = (byte)(value ? 1 : 0);
                this.Data[21] = this.Data[21].SetBitValue(bvalue, 3, 1);
            }
        }
        /// <summary>
        /// 通行权限5  通行时段5(0可通行 1不可通行)
        /// </summary>
        public bool PassRight5
        {
            get { return this.Data[21].GetBitValue(4, 1) == 1; }
            set
            {
                byte bvalue = (byte)(value ? 1 : 0);
                this.Data[21] = this.Data[21].SetBitValue(bvalue, 4, 1);
            }
        }
        /// <summary>
        /// 通行权限6  通行时段6(0可通行 1不可通行)
        /// </summary>
        public bool PassRight6
        {
            get { return this.Data[21].GetBitValue(5, 1) == 1; }
            set
            {
                byte bvalue = (byte)(value ? 1 : 0);
                this.Data[21] = this.Data[21].SetBitValue(bvalue, 5, 1);
            }
        }
        /// <summary>
        /// 通行权限7  通行时段7(0可通行 1不可通行)
        /// </summary>
        public bool PassRight7
        {
            get { return this.Data[21].GetBitValue(6, 1) == 1; }
            set
            {
                byte bvalue = (byte)(value ? 1 : 0);
                this.Data[21] = this.Data[21].SetBitValue(bvalue, 6, 1);
            }
        }
        /// <summary>
        /// 通行权限8  通行时段8(0可通行 1不可通行)
        /// </summary>
        public bool PassRight8
        {
            get { return this.Data[21].GetBitValue(7, 1) == 1; }
            set
            {
                byte bvalue = (byte)(value ? 1 : 0);
                this.Data[21] = this.Data[21].SetBitValue(bvalue, 7, 1);
            }
        }
        /// <summary>
        /// 卡片有效日期
        /// </summary>
        public DateTime ExpireDate
        {
            get
            {
                byte[] dt = new byte[6];
                Array.Copy(Data, 22, dt, 0, 6);
                // Subtracts the extra day stored in the frame, as X21ReqPackage.ExpireDate does.
                return BytesToDate(dt).AddDays(-1);
            }
            set
            {
                // Adds the day back before writing, so a value set here reads back unchanged
                // through the getter.
                byte[] dt = DateToBytes(value.AddDays(1));
                Array.Copy(dt, 0, Data, 22, 6);
            }
        }
        #endregion

        /// <summary>
        /// Each period prints as 可通行 when its property is false. The expiry is a date only, so the
        /// time always shows 00:00:00.
        /// </summary>
        public override string ToDesc()
        {
            // Reading ExpireDate parses bytes 22–27, so ToDesc throws if they do not hold six
            // digits.
            return string.Format("卡号={0},姓名={1},通行时段1={2},通行时段2={3},通行时段3={4},通行时段4={5},通行时段5={6},通行时段6={7},通行时段7={8},通行时段8={9},有效期={10}",
                CardNo, Name, PassRight1 ? "不可通行" : "可通行", PassRight2 ? "不可通行" : "可通行", PassRight3 ? "不可通行" : "可通行", PassRight4 ? "不可通行" : "可通行",
                PassRight5 ? "不可通行" : "可通行", PassRight6 ? "不可通行" : "可通行", PassRight7 ? "不可通行" : "可通行", PassRight8 ? "不可通行" : "可通行",
                ExpireDate.ToString("yyyy-MM-dd HH:mm:ss"));
        }
    }
}
