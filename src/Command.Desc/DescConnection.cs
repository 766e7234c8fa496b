/*
 * Sends one description to the connection. WriteData copies a DescModel's Index, Title and Text
 * into an OICECRDescription, then calls BeginWrite, WritePLUDescription and EndWrite in that
 * order. ReadData returns null.
 */
using System.Collections.Generic;
using Lorrerio.Core.Connections;
using Lorrerio.Core.DataFile;

namespace Command.Desc
{
    public class DescConnection : LorrerioConnection
    {
        public DescConnection(CommandData commandData)
            : base(commandData) { }

        public override void WriteData(object data)
        {
            OICECRLib.OICECRDescription desc = new OICECRLib.OICECRDescription();

            var model = (DescModel)data;
            desc.Index= model.Index;
            desc.Text = model.Text;
            desc.Title = model.Title;
            // Each step returns early when CheckResult rejects its result, so EndWrite runs only
            // after both earlier calls succeed.
            if (!CheckResult(Connection.BeginWrite(84)))
                return;

            if (!CheckResult(Connection.WritePLUDescription(desc)))
                return;

            CheckResult(Connection.EndWrite());
        }

        public override IEnumerable<object> ReadData()
        {
            return null;
        }

        public override void PrepareConnection() { }

    }
}
