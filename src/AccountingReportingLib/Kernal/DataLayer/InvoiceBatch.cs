/*
 * Groups Invoice objects into a batch with batch-level values and exposes them to COM through the
 * interface it implements. AddInvoice puts invoices one at a time into a lazily created list,
 * ClearInvoices empties it and Invoices copies it out. InvoiceList lets code in this assembly read
 * or replace the live list directly. PollIdentifier, ErrorCode and Error can be set only from
 * inside this assembly.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ServiceModel;

namespace AccountingReportingLib.Kernal.DataLayer
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("8527A353-3F06-4258-87E7-43145FBE702B")]
    public class InvoiceBatch : IInvoiceBatch
    {
        private List<Invoice> _invoices;
        private string _instruction;
        private string _batchId;
        private string _pollIdentifier;
        private string _errorCode;
        private string _error;
        private string _serviceKey;
        private int _productId;
        private string _vendorId;
        private bool _processed;
        /// <summary>
        /// Unlike Invoices, this returns the live list itself, which may be null, and its setter
        /// swaps in a new list that AddInvoice then appends to.
        /// </summary>
        internal List<Invoice> InvoiceList
        {
            get
            {
                return _invoices;
            }
            set
            {
                _invoices = value;
            }
        }

        /// <summary>
        /// Only input containing a '-' is changed: dashes are removed, the result is trimmed and
        /// cut to its first 19 characters, while input without a dash comes back as is, untrimmed.
        /// For 34D24177-9C55-4A9F-BF64-9F5DC3288DFE the 32 remaining characters become
        /// 34D241779C554A9FBF6. A null argument throws, and Substring throws if fewer than 19
        /// characters are left.
        /// </summary>
        internal static string NormalizeText(string guid)
        {
            if (guid.IndexOf('-') > -1)
                guid = guid
                    .Replace("-", string.Empty)
                    .Trim()
                    .Substring(0, 19);

            return guid;
        }

        /// <summary>
        /// Null is not checked, so a null invoice is stored like any other, and the same invoice
        /// can be added more than once.
        /// </summary>
        public void AddInvoice(Invoice invoice)
        {
            if (_invoices == null)
                _invoices = new List<Invoice>();

            _invoices.Add(invoice);
        }

        public void ClearInvoices()
        {
            if (_invoices != null)
                _invoices.Clear();
        }

        /// <summary>
        /// Gives a copy of the list as a new array, or null when the list is missing or empty.
        /// </summary>
        public Invoice[] Invoices
        {
            get
            {
                if (_invoices != null && _invoices.Count > 0)
                    return _invoices.ToArray();

                return null;
            }
        }

        public string Instruction
        {
            get
            {
                return _instruction;
            }
            set
            {
                _instruction = value;
            }
        }

        public string BatchID
        {
            get
            {
                return _batchId;
            }

            set
            {
                _batchId = value;
            }
        }

        public string PollIdentifier
        {
            get
            {
                return _pollIdentifier;
            }
            internal set
            {
                _pollIdentifier = value;
            }
        }

        public string ErrorCode
        {
            get
            {
                return _errorCode;
            }
            internal set
            {
                _errorCode = value;
            }
        }

        public string Error
        {
            get
            {
                return _error;
            }
            internal set
            {
                _error = value;
            }
        }

        public string ServiceKey
        {
            get
            {
                return _serviceKey;
            }
            set
            {
                _serviceKey = value;
            }
        }

        public int ProductID
        {
            get
            {
                return _productId;
            }
            set
            {
                _productId = value;
            }
        }

        public string VendorID
        {
            get
            {
                return _vendorId;
            }
            set
            {
                _vendorId = value;
            }
        }

        public bool Processed
        {
            get
            {
                return _processed;
            }
            set
            {
                _processed = value;
            }
        }

    }
}
