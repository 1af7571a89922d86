/*
 * Carries a customer's account, contact, address, credit and terms data, plus user-defined fields
 * and the sales orders linked to that customer. Money and date values are nullable, so an absent
 * value stays distinct from zero or from a default date.
 */
using System;
using System.Collections.Generic;

namespace Evtetro.WMS.Desktop.DataAccess {
    public class Customer {
		/// <summary>
		/// Starts SalesOrders as an empty list, so callers can add to it or iterate it without a
		/// null check unless something later assigns null.
		/// </summary>
		public Customer() {
			SalesOrders = new List<SalesOrder>();
		}
    
		public virtual string ID { get; set; }
		public virtual string CustomerName { get; set; }
		public virtual string CustomerNo { get; set; }
		public virtual string Division { get; set; }        
		public virtual string AddressLine1 { get; set; }
		public virtual string AddressLine2 { get; set; }
		public virtual string AddressLine3 { get; set; }
		public virtual string City { get; set; }
		public virtual string State { get; set; }
		public virtual string ZipCode { get; set; }
		public virtual string CountryCode { get; set; }
		public virtual string TelephoneNo { get; set; }
		public virtual string TelephoneExt { get; set; }
		public virtual string EmailAddress { get; set; }
		public virtual string DefaultCreditCardPmtType { get; set; }
		public virtual string ContactCode { get; set; }
		public virtual string ShipMethod { get; set; }
		public virtual string TermsCode { get; set; }
		public virtual string SalesPersonNo { get; set; }
		public virtual string Comment { get; set; }
		public virtual string PriceLevel { get; set; }
		public virtual string CreditHold { get; set; }
		public virtual string DefaultPaymentType { get; set; }
		/// <summary>
		/// Credit and balance amounts stay null when no value is present, rather than reading as 0.
		/// </summary>
		public virtual Nullable<decimal> CreditLimit { get; set; }
		public virtual Nullable<decimal> CurrentBalance { get; set; }
	    public virtual Nullable<decimal> BalanceForward { get; set; }
		public virtual Nullable<decimal> OpenOrderAmt { get; set; }
		public virtual string FaxNo { get; set; }
		public virtual string UrlAddress { get; set; }
		public virtual string TaxSchedule { get; set; }
		public virtual string CompanyCode { get; set; }
		public virtual string PrimaryShipToCode { get; set; }
		public virtual string CustomerType { get; set; }
		public virtual Nullable<decimal> CustomerDiscountRate { get; set; }
		public virtual Nullable<DateTime> DateLastPayment { get; set; }
		public virtual Nullable<DateTime> DateUpdated { get; set; }
		/// <summary>
		/// Stored as a nullable decimal separate from DateUpdated; the time of the last update is
		/// not part of the date value.
		/// </summary>
		public virtual Nullable<decimal> TimeUpdated { get; set; }
		public virtual string UDF_1 { get; set; }
		public virtual string UDF_2 { get; set; }
		public virtual string UDF_3 { get; set; }
		public virtual string UDF_4 { get; set; }
		public virtual string UDF_5 { get; set; }
		public virtual string UDF_6 { get; set; }
		public virtual string UDF_7 { get; set; }
		public virtual string UDF_8 { get; set; }
		public virtual string UDF_9 { get; set; }
		public virtual string UDF_10 { get; set; }
		/// <summary>
		/// Declared as IList, so any list implementation can be assigned; the constructor supplies
		/// a List.
		/// </summary>
		public virtual IList<SalesOrder> SalesOrders { get; set; }	
	}
}
