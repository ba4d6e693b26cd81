using DorteNex.Utils;

namespace DorteNex.L3_Transport.VialinkProtocol.V17.Frames
{
    /* Page: 93  Chapter: 4.8.2.15. Get Info (Response) Header (0x01) */
    internal class GetInfoResponseBody : BinarySerializable
    {
        #region Serialization

        #endregion

        #region Attributes

        #endregion

        #region Properties

        #region Version 16
        /// <summary>
        /// Owner, serial, model and hardware version are fixed-width text, sized in the constructor
        /// to keep offsets stable.
        /// </summary>
        public FixedText Owner { get; private set; }                              // [.  ][.  ] O[12]    [text]  40/60/246   Owner
        public FixedText SerialNumber { get; private set; }                       // [.  ][.  ] O[10]    [text]  38          Serial number
        public byte FirmwareVersionMajor { get; set; }                          // [.  ][.  ] B        [   ]   39          Firmware version, Major
        public byte FirmwareVersionMinor { get; set; }                          // [.  ][.  ] B        [   ]   39          Firmware version, Minor
        public byte BootloaderVersionMajor { get; set; }                        // [.  ][.  ] B        [   ]   39          Bootloader firmware version, Major
        public byte BootloaderVersionMinor { get; set; }                        // [.  ][.  ] B        [   ]   39          Bootloader firmware version, Minor
        public FixedText Model { get; private set; }                              // [.  ][.  ] O[5]     [text]  44          Model
        public byte Type { get; set; }                                          // [.  ][.  ] B        [   ]   44          0x01 = IxverenPipet4
                                                                                //                                         0x02 = IxverenAssist
        public byte Channels { get; set; }                                      // [.  ][.  ] B        [   ]   44          Number of Channels
        public ModuleType ModuleType { get; set; }                              // [.  ][.  ] B        [   ]   44          ModuleType enumeration
        /// <summary>
        /// Spare bytes keep later fields at their fixed offsets; their lengths must match the wire
        /// layout.
        /// </summary>
        public byte[] Spare1 { get; set; }                                      // [.  ][.  ] O[33]    [text]  39
        #endregion

        #region Version 17
        /// <summary>
        /// Fields from here on extend the body beyond the earlier layout and follow the spare
        /// block.
        /// </summary>
        public ushort FirmwareType { get; set; }                                // [.  ][.  ] W        [   ]   395         Firmware Type enumeration
        public byte[] Spare2 { get; set; }                                      // [.  ][.  ] O[21]    [text]  395
        public FixedText HardwareVersion { get; private set; }                    // [.  ][.  ] O[2]     [text]  48          Hardware Version
        /// <summary>
        /// Packs major in the high byte and minor in the low byte: version 2.5 is 0x0205.
        /// </summary>
        public ushort MinimalVialinkVersion { get; set; }                       // [.  ][.  ] B|B      [MSB|LSB] 48        Minimal required VIALINK Version
        public byte Spare3 { get; set; }                                        // [.  ][.  ]          201
        public byte ViafloDeviceType { get; set; }                              // [.  ][.  ] B        [   ]   201         Viaflo Device Type  -> for 500 µl version 0x02
        public byte WriteProtect { get; set; }                                  // [.  ][.  ] B        [   ]   210         Protection Type enumeration
        public byte BaseunitFirmwareMajor { get; set; }                         // [.  ][.  ] B        [   ]   211         Baseunit firmware version, Major
        public byte BaseunitFirmwareMinor { get; set; }                         // [.  ][.  ] B        [   ]   211         Baseunit firmware version, Minor
        public byte ConnectedWithAssist { get; set; }                           // [.  ][.  ] B        [   ]   215         Pipette connected with Assist (0x00 = Cradle, 0x01 = Remote / Assist)
        public byte TipType { get; set; }                                       // [.  ][.  ] B        [   ]   215         Tip Type
        public byte AssistVersionOverPipette { get; set; }                      // [.  ][.  ] B        [   ]   215         Assist Version (0x01 = V_0.11)
        public byte ModelNumber { get; set; }                                   // [.  ][.  ] B        [   ]   215         0x03 - 20, 0x04 - 40, 0x05 - 125, 0x06 - 300, 0x07 - 1250, 0x08 - Depth Checker
        public ushort MinimalVialabVersion { get; set; }                        // [.  ][.  ] B|B      [MSB|LSB] 217         Minimal required VIALAB Version
        #endregion

        #endregion

        #region [Constructors]

        /// <summary>
        /// Fixed-length fields are created with their wire widths so an empty body still serialises
        /// to the full size.
        /// </summary>
        public GetInfoResponseBody()
        {
            Owner = new FixedText(12);
            SerialNumber = new FixedText(10);
            Model = new FixedText(5);
            Spare1 = new byte[33];
            Spare2 = new byte[21];
            HardwareVersion = new FixedText(2);
        }

        #endregion
    }

}
