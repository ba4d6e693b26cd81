/*
 * Tests the transport layer in two ways: a MasterDevice and a SlaveDevice on one Vialink protocol
 * version joined by a CrossOverRs232Cable, and protocol objects, the RS232 driver and GetInfo
 * helpers used on their own. Link wires both devices and returns the master with two records: each
 * command the master reports back, and each raw byte chunk raised on the master's endpoint. The
 * slave's handler fills reply fields and sets the State. A handler that leaves the state alone
 * makes the master report Timeout.
 */
using DorteNex.L2_Device.Communication;
using DorteNex.L3_Transport;
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.VialinkProtocol.Commands.ExtentionMethods;
using DorteNex.L4_Driver.RS232;
using ZalleRex.L4_Driver.Simulation;

namespace ZalleRex.Tests;

public class ProtocolTests
{
    /// <summary>
    /// A master and a slave on one protocol, joined by the in-memory cable; the slave answers with
    /// the given handler.
    /// </summary>
    private static (MasterDevice master, List<AbstractCommand> replies, List<byte[]> wire) Link(Protocols protocol, Action<AbstractCommand> answer)
    {
        // The cable gives two endpoints, and each device gets the opposite end as its driver.
        var cable = new CrossOverRs232Cable();
        var master = new MasterDevice("COM_M", protocol);
        var slave = new SlaveDevice("COM_S", protocol);
        master.SetDriver(cable.MasterEndpoint);
        slave.SetDriver(cable.SlaveEndpoint);
        // The slave hands each parsed request to the handler, and the values and State the handler
        // sets on that command come back to the master.
        slave.CommandReceivedEvent += (_, command) => answer(command);
        var wire = new List<byte[]>();
        // The master endpoint raises its raw byte chunks here.
        cable.MasterEndpoint.MasterDataReceivedEvent += wire.Add;
        var replies = new List<AbstractCommand>();
        // Locked because Wait.Until reads the list from the test thread while the master may add
        // to it from another thread.
        master.CommandReceivedEvent += (_, command) => { lock (replies) replies.Add(command); };
        return (master, replies, wire);
    }

    [Fact]
    public void V18_request_and_response_carry_values_holding_the_frame_markers()
    {
        SetHmiDefaultsCommand received = null;
        // Every value holds 0x02, 0x03 or 0x1B in its high or low byte, so the framing must carry
        // these bytes inside a message without cutting it short.
        var (master, replies, wire) = Link(Protocols.Vialink_V18, command =>
        {
            if (command is SetHmiDefaultsCommand set) received = set;
            if (command is GetHmiDefaultsCommand get)
            {
                get.LowMagneticPosition = 0x0203;
                get.HighMagneticPosition = 0x1B02;
                get.TargetTemperature1 = 0x031B;
                get.MaximalFanPower = 0x02;
            }
            // Both set and get requests are marked Responsed, so the master gets an answer to
            // each.
            command.State = AbstractCommand.CommandState.Responsed;
        });

        var set = (SetHmiDefaultsCommand)CommandFactory.CreateCommand(Command.SetHmiDefaults);
        set.LowMagneticPosition = 0x1B03;
        set.TargetTemperature3 = 0x0302;
        Assert.True(master.Send(set));
        // The slave's copy of the set command matches what was sent, so both marker-holding values
        // crossed the cable intact.
        Assert.Equal((0x1B03, 0x0302), (received.LowMagneticPosition, received.TargetTemperature3));
        // The first and last byte of the first chunk are left out, and a 0x1B byte must still
        // appear between them.
        Assert.Contains(wire[0].Skip(1).SkipLast(1), b => b == 0x1B);

        master.Send(CommandFactory.CreateCommand(Command.GetHmiDefaults));
        // The reply is the last command the master reported, carrying the fields the slave's
        // handler filled in.
        var reply = Assert.IsType<GetHmiDefaultsCommand>(replies.Last());
        Assert.Equal(AbstractCommand.CommandState.Responsed, reply.State);
        Assert.Equal((0x0203, 0x1B02, 0x031B, 0x02), (reply.LowMagneticPosition, reply.HighMagneticPosition, reply.TargetTemperature1, reply.MaximalFanPower));
    }

    [Fact]
    public void A_message_with_a_bad_crc_is_dropped_and_a_good_one_in_the_same_chunk_is_parsed()
    {
        // The protocol object is used on its own here, without devices or a cable.
        var protocol = (IProtocol<byte[], AbstractCommand>)ProtocolFactory.CreateProtocol(Protocols.Vialink_V18);
        var bluetooth = (SetBluetoothNameCommand)CommandFactory.CreateCommand(Command.SetBluetoothName);
        bluetooth.BluetoothName = "Lab";
        Assert.True(protocol.AssembleRequest(bluetooth, out byte[] good));
        byte[] bad = (byte[])good.Clone();
        int last = Array.LastIndexOf(bad, (byte)'b');
        // Changing one byte of an otherwise identical copy keeps the frame's length but spoils its
        // checksum.
        bad[last] = (byte)'c';

        // With the bad frame followed by the good one in one buffer, exactly one command is parsed
        // and ParseRequest still returns true.
        Assert.True(protocol.ParseRequest(bad.Concat(good).ToArray(), out var commands));
        Assert.Equal("Lab", Assert.IsType<SetBluetoothNameCommand>(Assert.Single(commands)).BluetoothName);
        // With only the bad frame in the buffer, ParseRequest returns false.
        Assert.False(protocol.ParseRequest(bad, out _));
    }

    /// <summary>
    /// The same GetInfo round trip runs once for each of V15, V17 and V18.
    /// </summary>
    [Theory]
    [InlineData(Protocols.Vialink_V15)]
    [InlineData(Protocols.Vialink_V17)]
    [InlineData(Protocols.Vialink_V18)]
    public void A_pipette_slave_answers_GetInfo(Protocols protocol)
    {
        var (master, replies, _) = Link(protocol, command =>
        {
            var info = (GetInfoCommand)command;
            // Ten characters in thirteen bytes: the ten-byte field keeps what fits.
            info.Serial = "ÄÖÜ1234567";
            info.ConnectedOverAssist = true;
            info.FirmwareVersion = new Version(2, 7);
            info.PipetteModel = PipetteModelNumber.MODEL_VOYAGER_8CH_300;
            command.State = AbstractCommand.CommandState.Responsed;
        });

        Assert.True(master.Send(CommandFactory.CreateCommand(Command.GetInfo)));
        var reply = Assert.IsType<GetInfoCommand>(Assert.Single(replies));
        // Traced: in UTF-8 each of Ä, Ö and Ü takes two bytes, so the first three characters use
        // six bytes and 1234 fills the other four of ten.
        Assert.Equal(("ÄÖÜ1234", true), (reply.Serial, reply.ConnectedOverAssist));
        Assert.Equal((2, 7), (reply.FirmwareVersion.Major, reply.FirmwareVersion.Minor));
        Assert.Equal(PipetteModelNumber.MODEL_VOYAGER_8CH_300, reply.PipetteModel);
    }

    [Fact]
    public void An_unanswered_command_ends_in_Timeout_also_while_an_earlier_one_waits()
    {
        // The slave's handler leaves every command unanswered.
        var (master, replies, _) = Link(Protocols.Vialink_V18, _ => { });
        master.AnswerTimeoutMs = 100;
        var first = CommandFactory.CreateCommand(Command.GetBluetoothName);
        var second = CommandFactory.CreateCommand(Command.GetCalibrationParameter);

        Assert.True(master.Send(first));
        // The 40 ms pause sends the second command while the first is still inside its 100 ms
        // wait.
        Thread.Sleep(40);
        Assert.True(master.Send(second));
        Assert.True(Wait.Until(() => { lock (replies) return replies.Count == 2; }));
        // Both commands come back in the order they were sent, as the same objects, so the first
        // one's timeout is not held up by the second.
        Assert.Equal(new[] { first, second }, replies);
        Assert.All(replies, command => Assert.Equal(AbstractCommand.CommandState.Timeout, command.State));
    }

    [Fact]
    public void Error_recovery_program_info_and_module_info_replies_are_decoded()
    {
        // The V15 link checks ErrorRecovery, whose answer carries only its state.
        var (v15, v15Replies, _) = Link(Protocols.Vialink_V15, command => command.State = AbstractCommand.CommandState.Responsed);
        Assert.True(v15.Send(CommandFactory.CreateCommand(Command.ErrorRecovery)));
        Assert.Equal(AbstractCommand.CommandState.Responsed, Assert.Single(v15Replies).State);

        // The V18 handler fills fields only for the two command types it recognizes and marks
        // every command answered.
        var (master, replies, _) = Link(Protocols.Vialink_V18, command =>
        {
            if (command is GetInfoModuleCommand module)
            {
                module.SerialNumber = "77";
                module.FirmwareVersion = new Version(1, 2, 3);
                module.ErrorCode = 0x0102;
            }
            if (command is GetProgramInfoCommand program)
            {
                program.FileVersion = new Version(3, 1);
                program.MainTip.TotalNumber = 96;
                program.TipBoxOrientation = TipBoxOrientation.Portrait;
            }
            command.State = AbstractCommand.CommandState.Responsed;
        });
        Assert.True(master.Send(CommandFactory.CreateCommand(Command.GetProgramInfo)));
        Assert.True(master.Send(CommandFactory.CreateCommand(Command.GetInfoModule)));
        // The two replies are indexed in the order of the two sends.
        var program = Assert.IsType<GetProgramInfoCommand>(replies[0]);
        Assert.Equal((new Version(3, 1), 96, TipBoxOrientation.Portrait), (program.FileVersion, program.MainTip.TotalNumber, program.TipBoxOrientation));
        Assert.Equal(0x0102, Assert.IsType<GetInfoModuleCommand>(replies[1]).ErrorCode);
    }

    [Fact]
    public void A_closed_port_receives_nothing()
    {
        // The path names no existing device, so the driver has nothing to read.
        var driver = new RS232Driver(Path.Combine(Path.GetTempPath(), "no-such-port"));
        // Receive returns false and hands back an empty array, not null.
        Assert.False(driver.Receive(out byte[] data));
        Assert.Empty(data);
    }

    [Fact]
    public void ComTool_fails_every_send()
    {
        // No driver is set, and Send on a ComTool master returns false.
        var master = new MasterDevice("COM_M", Protocols.ComTool);
        Assert.False(master.Send(CommandFactory.CreateCommand(Command.GetInfo)));
    }

    [Fact]
    public void GetInfo_is_filled_from_a_pipette_model()
    {
        var info = new GetInfoCommand();
        // Each setter derives one field from the model number: 8 channels, the Voyager type, a
        // volume of 300 and VoyagerIII firmware.
        info.SetChannels(PipetteModelNumber.MODEL_VOYAGER_8CH_300);
        info.SetPipetteType(PipetteModelNumber.MODEL_VOYAGER_8CH_300);
        info.SetVolume(PipetteModelNumber.MODEL_VOYAGER_8CH_300);
        info.SetFirmwareNumber(PipetteModelNumber.MODEL_VOYAGER_8CH_300);

        Assert.Equal((8, PipetteType.Voyager, 300M, FirmwareType.VoyagerIII), (info.Channels, info.Type, info.Volume, info.Firmware));
    }
}
