// Stand-in for OICECRLib, the cash register maker's COM driver, which can't be had here.
// The register at CommOptions.DeviceAddress and Port is the folder ecr/<DeviceAddress>_<Port>
// under the current directory; table n is its file <n>.txt, a record a line, the record's
// values '|'-separated in the order its members are declared, in the invariant culture.
namespace OICECRLib
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    public class OICCommOptions
    {
        public string DeviceAddress { get; set; }
        public string Port { get; set; }
        public int Parity { get; set; }
        public int FlowControl { get; set; }
        public int TimeOut { get; set; }
        public int ConnectionTimeOut { get; set; }
    }

    public class OICBLRECR
    {
        private string _table;
        private string[] _lines = new string[0];
        private int _position;

        public OICCommOptions CommOptions { get; } = new OICCommOptions();
        public bool AutoReadNativeError { get; set; }
        public string PacketLibraryFile { get; set; }
        public int LastErrorCode { get; private set; }
        public string LastErrorMessage { get; private set; }
        public int LastNativeErrorCode { get; private set; }
        public string LastNativeErrorMessage { get; private set; }
        public bool EOF => _position >= _lines.Length;

        private string Folder => Path.Combine("ecr", CommOptions.DeviceAddress + "_" + CommOptions.Port);

        public void ChangeDevice(int device) { }

        public bool Connect()
        {
            if (Directory.Exists(Folder))
            {
                return true;
            }
            LastErrorCode = 1;
            LastErrorMessage = "no register answers at " + CommOptions.DeviceAddress + ":" + CommOptions.Port;
            return false;
        }

        public bool Disconnect() => true;

        public bool BeginWrite(int table)
        {
            _table = Path.Combine(Folder, table + ".txt");
            return true;
        }

        public bool WritePLU(OICECRPLU plu, int flags) => Write(plu);
        public bool WritePLUDescription(OICECRDescription description) => Write(description);
        public bool WriteDiscount(OICECRDiscount discount) => Write(discount);
        public bool WriteDiscountCard(OICECRDiscountCard card, int flags) => Write(card);

        public bool WriteText(string text)
        {
            File.AppendAllLines(_table, new[] { text });
            return true;
        }

        public bool EndWrite() => true;

        public bool BeginRead(int table, object from, object to, int mode, int flags)
        {
            string file = Path.Combine(Folder, table + ".txt");
            _lines = File.Exists(file) ? File.ReadAllLines(file) : new string[0];
            _position = 0;
            return true;
        }

        public bool ReadPLUSaleRec(OICECRPLUSaleRec rec) => Read(rec);
        public bool ReadReceiptRec(OICECRReceiptRec rec) => Read(rec);

        public bool ConfirmRead()
        {
            _position++;
            return true;
        }

        private bool Write(object record)
        {
            IEnumerable<object> values = record.GetType().GetProperties().Select(p => p.GetValue(record))
                .SelectMany(v => v is IEnumerable items && !(v is string) ? items.Cast<object>() : new[] { v });
            return WriteText(string.Join("|", values.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture))));
        }

        private bool Read(object record)
        {
            if (EOF)
            {
                LastNativeErrorCode = 2;
                LastNativeErrorMessage = "no record left to read";
                return false;
            }
            string[] values = _lines[_position].Split('|');
            var properties = record.GetType().GetProperties();
            for (int i = 0; i < properties.Length && i < values.Length; i++)
            {
                properties[i].SetValue(record, Convert.ChangeType(values[i], properties[i].PropertyType, CultureInfo.InvariantCulture));
            }
            return true;
        }
    }

    public class OICECRPLU
    {
        public int PLUType { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
        public string TaxRateName { get; set; }
        public int Precision { get; set; }
        public int PLUAttributes { get; set; }
        public int DepartmentIndex { get; set; }
        public int HALOIndex { get; set; }
        public int DiscountIndex { get; set; }
        public int DescriptionIndex { get; set; }
    }

    public class OICECRDescription
    {
        public int Index { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
    }

    public class OICECRDiscount
    {
        public int Index { get; set; }
        public int DiscountType { get; set; }
        public decimal Value { get; set; }
        public string Name { get; set; }
    }

    public class OICECRDiscountCard
    {
        public int IdentifierPosition { get; set; }
        public int IdentifierLength { get; set; }
        public string IdentifierTemplate { get; set; }
        public int DatePosition { get; set; }
        public int DateLength { get; set; }
        public int DiscountIdentifierPosition { get; set; }
        public List<decimal> Discounts { get; } = new List<decimal>();

        public void AddDiscount(decimal discount) => Discounts.Add(discount);
    }

    public class OICECRPLUSaleRec
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public double Quantity { get; set; }
        public double ReturnedQuantity { get; set; }
        public decimal Price { get; set; }
        public decimal Amount { get; set; }
        public decimal ReturnedAmount { get; set; }
    }

    public class OICECRReceiptRec
    {
        public DateTime DateTime { get; set; }
        public int PrintoutNumber { get; set; }
        public int ReceiptNumber { get; set; }
        public int ECRNumber { get; set; }
        public string Code { get; set; }
        public double Price { get; set; }
        public double Quantity { get; set; }
        public double Value { get; set; }
        public int QuantityPrecision { get; set; }
        public string TaxRateName { get; set; }
        public int DiscountValue { get; set; }
        public int DiscountType { get; set; }
        public int NumberOfItems { get; set; }
        public decimal Total { get; set; }
        public decimal Cash { get; set; }
        public decimal Card { get; set; }
        public decimal Check { get; set; }
        public decimal Certificate { get; set; }
        public decimal Credit { get; set; }
        public string DiscountCardNum { get; set; }
        public string DiscountCardName { get; set; }
        public decimal DiscountByCard { get; set; }
    }
}
