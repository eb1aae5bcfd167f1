/*
 * Serializable line item for a Ruyue pay-order request, carrying a product id, a product name, a
 * quantity and a unit price. Its constructors default the quantity to one and the name to a
 * parking-fee label, and build the product id from the two order numbers.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Charging.Ruyue
{
        [Serializable]
        [DataContract]
        public class RuyuePayOrderRequestItem 
    {
           private string _ProductId;
           private string _ProductName;
           private int _Quantity;
           /// <summary>
           /// Price is a float serialized as "unitPrice", so the amount is subject to float
           /// rounding.
           /// </summary>
           private float _Price;


           /// <summary> 实际的充电订单号
           /// </summary>
            [DataMember(Name = "productId")]
           public string ProductId
           {
               set { _ProductId = value; }
               get { return _ProductId; }
           }

           /// <summary>
           /// 商品名称
           /// </summary>
             [DataMember(Name = "productName")]
           public string ProductName
           {
               set { _ProductName = value; }
               get { return _ProductName; }
           }

           /// <summary>
           /// 数量 
           /// </summary>
           [DataMember(Name = "quantity")]
           public int Quantity
           {
               set { _Quantity = value; }
               get { return _Quantity; }
           }

           /// <summary>
           /// 金额  
           /// </summary>
           [DataMember(Name = "unitPrice")]
           public float Price
           {
               set { _Price = value; }
               get { return _Price; }
           }


           /// <summary>
           /// Both constructors run these defaults, because the parameterized one chains here
           /// through this().
           /// </summary>
           public RuyuePayOrderRequestItem()
           {
               this.Quantity = 1;
               this.ProductName = "停车费";
           }

           /// <param name="chargingOrderNo"> 用作订单描述  </param>
           /// <param name="payOrderNo"> 订单编号 </param>
           /// <param name="price"></param>
           public RuyuePayOrderRequestItem(string chargingOrderNo, string payOrderNo, float price)
               :this()              
           {
               // Example: chargingOrderNo "C1" and payOrderNo "P9" give ProductId "C1_P9"; a null
               // part becomes an empty string, so "C1" with null gives "C1_".
               this.ProductId   = string.Format("{0}_{1}", chargingOrderNo, payOrderNo);
               this.Price = price;    
              
           }

       }
}
