/*
 * Writes a receipt header and footer to a device: the command reads a TextModel from the data
 * file, and its connection sends each text in its own begin, write and end sequence, header first
 * and footer second, then disconnects.
 */
using Lorrerio.Core.Commands;
using Lorrerio.Core.Connections;
using Lorrerio.Core.DataFile;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Command.Text
{
    public class CommandText : WriteCommand
    {
        public CommandText(CommandData commandData) : base(commandData)
        { }

        protected override ILorrerioConnection GetConnection()
        {
            return new CommandTextConnection(CommandData);
        }

        protected override void PrepareData()
        {
            _data = DataFile.Read<TextModel>();
        }

        protected override Type TypeOfModel => typeof(TextModel);

        public override string Description => "Запись заголовка и нижнего колонтитула в чеке";

    }

    public class TextModel
    {
        [Description("Заголовок чека")]
        public string Header { get; set; }

        [Description("Нижний колонтитул чека")]
        public string Footer { get; set; }
    }

    public class CommandTextConnection : LorrerioConnection
    {

        public CommandTextConnection(Lorrerio.Core.DataFile.CommandData commandData) : base(commandData)
        {

        }


        /// <summary>
        /// Stops at the first step whose result check fails, so a failed BeginWrite skips both the
        /// text and EndWrite.
        /// </summary>
        private void WriteText(int type, string text)
        {
            if (!CheckResult(Connection.BeginWrite(type)))
                return;

            if (!CheckResult(Connection.WriteText(text)))
                return;

            CheckResult(Connection.EndWrite());

        }


        /// <summary>
        /// Expects a TextModel: any other type throws InvalidCastException and null throws
        /// NullReferenceException. A failed header write does not stop the footer, since WriteText
        /// reports nothing back.
        /// </summary>
        public override void WriteData(object data)
        {

            Logger.Debug($"Write header { ((TextModel)data).Header}");
            WriteText(2, ((TextModel)data).Header);

            Logger.Debug($"Write footer { ((TextModel)data).Footer}");
            WriteText(3, ((TextModel)data).Footer);
            // Runs after both texts, whatever their outcome.
            CheckResult(Connection.Disconnect());
        }

        public override IEnumerable<object> ReadData()
        {
            return null;
        }

        public override void PrepareConnection() { }
    }

}
