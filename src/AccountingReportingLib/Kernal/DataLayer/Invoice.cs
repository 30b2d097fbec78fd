/*
 * Holds the details of one invoice as a flat bag of settable values, exposed to COM through the
 * interface it implements, plus an internal list of EFT bank entries. Most properties are plain
 * backing-field pairs with no checks. The only logic is in the bank list: PopulateBanks rebuilds
 * it from a caller's array, AddBank appends to it, ClearBanks empties it and EFTBanks hands out an
 * array copy or null. ErrorCode and Error can be written only from inside this assembly, so
 * outside callers only read them. The payment flags and the matching instruction, reference and
 * URL strings are stored independently and never checked against each other here.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace AccountingReportingLib.Kernal.DataLayer
{
    /// <summary>
    /// ClassInterfaceType.None stops COM from generating a class interface, so COM clients reach
    /// members only through IInvoice; the fixed Guid keeps the COM class identity the same across
    /// builds.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("34D24177-9C55-4A9F-BF64-9F5DC3288DFE")]
    public class Invoice : IInvoice
    {
        private string _eftInstruction;
        /// <summary>
        /// Stays null until PopulateBanks or AddBank runs, so every reader must allow for that;
        /// EFTBanks turns both null and empty into a null result.
        /// </summary>
        private List<NameValue> _eftBanks;
        private string _creditCardInstruction;
        private string _qrInstruction;
        private string _custCode;
        private string _documentNumber;
        private string _uniqueReference;
        private string _description;
        private string _errorCode;
        private string _error;
        private double _amount;
        private bool _budget;
        private string _extraField301;
        private string _extraField302;
        private string _extraField303;
        private string _email;
        private string _acceptDeclineText;
        private string _eftReference;
        private string _creditCardReference;
        private string _creditCardUrl;
        private string _qrReference;
        private string _qrUrl;
        private string _retailBarcodeNumber;
        private string _retailBarcodeString;
        private string _retailBarcodeHexString;
        private string _retailInstruction;
        private string _invoiceId;
        private string _supportMessage;

        public string InvoiceID
        {
            get
            {
                return _invoiceId;
            }
            set
            {
                _invoiceId = value;
            }
        }

        public string EFTInstruction
        {
            get
            {
                return _eftInstruction;
            }
            set
            {
                _eftInstruction = value;
            }
        }

        /// <summary>
        /// Set independently of EFTInstruction, since nothing in this class sets or clears it when
        /// the instruction changes; the same holds for the retail, credit card and QR flags below.
        /// </summary>
        public bool HasEFTPayment { get; set; }

        public string RetailInstruction
        {
            get
            {
                return _retailInstruction;
            }
            set
            {
                _retailInstruction = value;
            }
        }

        public bool HasRetailPayment { get; set; }

        public string CreditCardInstruction
        {
            get
            {
                return _creditCardInstruction;
            }
            set
            {
                _creditCardInstruction = value;
            }
        }

        public bool HasCreditCardPayment { get; set; }

        public string QRInstruction
        {
            get
            {
                return _qrInstruction;
            }
            set
            {
                _qrInstruction = value;
            }
        }

        public bool HasQRPayment { get; set; }

        public string CustCode
        {
            get
            {
                return _custCode;
            }
            set
            {
                _custCode = value;
            }
        }

        public string DocumentNumber
        {
            get
            {
                return _documentNumber;
            }
            set
            {
                _documentNumber = value;
            }
        }

        public string UniqueReference
        {
            get
            {
                return _uniqueReference;
            }
            set
            {
                _uniqueReference = value;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        /// <summary>
        /// The internal setter means only code in this assembly fills in ErrorCode and Error; to
        /// COM and other outside callers both are read-only.
        /// </summary>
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

        /// <summary>
        /// Stored as a double, so amounts that are not exact binary fractions, such as 0.1, are
        /// kept only approximately.
        /// </summary>
        public double Amount
        {
            get
            {
                return _amount;
            }
            set
            {
                _amount = value;
            }
        }


        public bool Budget
        {
            get
            {
                return _budget;
            }
            set
            {
                _budget = value;
            }
        }

        public string ExtraField301
        {
            get
            {
                return _extraField301;
            }
            set
            {
                _extraField301 = value;
            }
        }

        public string ExtraField302
        {
            get
            {
                return _extraField302;
            }
            set
            {
                _extraField302 = value;
            }
        }

        public string ExtraField303
        {
            get
            {
                return _extraField303;
            }
            set
            {
                _extraField303 = value;
            }
        }

        public string Email
        {
            get
            {
                return _email;
            }
            set
            {
                _email = value;
            }
        }

        public string AcceptDeclineText
        {
            get
            {
                return _acceptDeclineText;
            }
            set
            {
                _acceptDeclineText = value;
            }
        }

        public string EFTReference
        {
            get
            {
                return _eftReference;
            }
            set
            {
                _eftReference = value;
            }
        }

        public string CreditCardReference
        {
            get
            {
                return _creditCardReference;
            }
            set
            {
                _creditCardReference = value;
            }
        }

        public string CreditCardUrl
        {
            get
            {
                return _creditCardUrl;
            }
            set
            {
                _creditCardUrl = value;
            }
        }

        public string QRReference
        {
            get
            {
                return _qrReference;
            }
            set
            {
                _qrReference = value;
            }
        }

        public string QRUrl
        {
            get
            {
                return _qrUrl;
            }
            set
            {
                _qrUrl = value;
            }
        }

        public string RetailBarcodeNumber
        {
            get
            {
                return _retailBarcodeNumber;
            }
            set
            {
                _retailBarcodeNumber = value;
            }
        }

        public string RetailBarcodeString
        {
            get
            {
                return _retailBarcodeString;
            }
            set
            {
                _retailBarcodeString = value;
            }
        }

        public string RetailBarcodeHexString
        {
            get
            {
                return _retailBarcodeHexString;
            }
            set
            {
                _retailBarcodeHexString = value;
            }
        }

        /// <summary>
        /// Returns a new array, so changing the returned array does not change the stored list,
        /// though the NameValue objects in it are the same instances. Null comes back both when no
        /// banks were ever added and when the list is empty, for example after ClearBanks.
        /// </summary>
        public NameValue[] EFTBanks
        {
            get
            {
                if (_eftBanks != null && _eftBanks.Count > 0)
                    return _eftBanks.ToArray();

                return null;
            }
        }

        /// <summary>
        /// Replaces any earlier bank list with a fresh one built from the array; the array itself
        /// is never reassigned despite being passed by ref. AddBank drops null entries, so an array
        /// of only nulls passes the check yet leaves an empty list, and EFTBanks then returns null.
        /// </summary>
        public void PopulateBanks(ref NameValue[] banks)
        {
            // An empty array is rejected as well as null, both with ArgumentNullException; the
            // first argument fills the exception's ParamName and the second its Message.
            if (banks == null || banks.Length == 0)
                throw new ArgumentNullException("Error-NullBanksArgument", "banks cannot be null or empty - it must contain at least one bank detail");

            // Creating a new list here, rather than reusing the old one, discards banks from any
            // earlier call; a throw above leaves the old list untouched.
            _eftBanks = new List<NameValue>();

            foreach (NameValue bank in banks)
                AddBank(bank);
        }

        /// <summary>
        /// Skips null silently and creates the list on first use, so it can be called before
        /// PopulateBanks; duplicates are not filtered and entries keep their insertion order.
        /// </summary>
        internal void AddBank(NameValue bank)
        {
            if (bank != null)
            {
                if (_eftBanks == null)
                    _eftBanks = new List<NameValue>();

                _eftBanks.Add(bank);
            }
        }

        /// <summary>
        /// Empties the list but keeps the instance, and does nothing when there is no list yet;
        /// either way EFTBanks returns null afterwards.
        /// </summary>
        internal void ClearBanks()
        {
            if (_eftBanks != null)
                _eftBanks.Clear();
        }

        public string SupportMessage
        {
            get
            {
                return _supportMessage;
            }
            set
            {
                _supportMessage = value;
            }
        }
    }
}
