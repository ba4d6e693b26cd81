/*
 * Extension methods fill the descriptive fields of a GetInfoCommand (Channels, Type, Model, Volume
 * and Firmware) from a single PipetteModelNumber. Each field is set by its own switch statement.
 * Every method writes only its own fields and returns as soon as a case matches, so a model that
 * no case lists leaves that field as it was before the call. The methods share no state and need
 * no fixed call order. SetFirmwareNumber has a second overload that lets a non-zero ModuleType
 * override the model-based choice.
 */
using System;

namespace DorteNex.L3_Transport.VialinkProtocol.Commands.ExtentionMethods
{
    /// <summary>
    /// Static holder for the extensions; callers invoke them on an instance, as in
    /// cmd.SetChannels(model), and may call several in a row to fill the command.
    /// </summary>
    public static class GetInfoCommandExtention
    {
        /// <summary>
        /// Sets Channels from the channel count of the model's group, with the Voyager and
        /// multi-channel variants of each count grouped together. Example: MODEL_VOYAGER_6CH_300
        /// matches the second group and sets Channels to 6, while MODEL_MULTI_CHANNEL_16CH_50 sets
        /// 16. There is no default branch, so a value no label lists, such as a number cast to the
        /// enum, leaves Channels unchanged.
        /// </summary>
        public static void SetChannels(this GetInfoCommand source, PipetteModelNumber model)
        {
            switch (model)
            {
                // Each group stacks several case labels over one block. A newly added model needs
                // its label in the group with the matching channel count, or it passes through the
                // switch with no effect.
                case PipetteModelNumber.MODEL_VOYAGER_4CH_300:
                case PipetteModelNumber.MODEL_VOYAGER_4CH_1250:
                    {
                        source.Channels = 4;
                        return;
                    }
                case PipetteModelNumber.MODEL_VOYAGER_6CH_300:
                case PipetteModelNumber.MODEL_VOYAGER_6CH_1250:
                    {
                        source.Channels = 6;
                        return;
                    }
                // Eight-channel group: the multi-channel and Voyager variants of every listed
                // volume share the value 8.
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_8CH_12_5:
                case PipetteModelNumber.MODEL_VOYAGER_8CH_12_5:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_8CH_50:
                case PipetteModelNumber.MODEL_VOYAGER_8CH_50:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_8CH_125:
                case PipetteModelNumber.MODEL_VOYAGER_8CH_125:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_8CH_300:
                case PipetteModelNumber.MODEL_VOYAGER_8CH_300:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_8CH_1250:
                case PipetteModelNumber.MODEL_VOYAGER_8CH_1250:
                    {
                        source.Channels = 8;
                        return;
                    }
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_12CH_12_5:
                case PipetteModelNumber.MODEL_VOYAGER_12CH_12_5:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_12CH_50:
                case PipetteModelNumber.MODEL_VOYAGER_12CH_50:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_12CH_125:
                case PipetteModelNumber.MODEL_VOYAGER_12CH_125:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_12CH_300:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_12CH_1250:
                    {
                        source.Channels = 12;
                        return;
                    }
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_16CH_12_5:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_16CH_50:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_16CH_125:
                    {
                        source.Channels = 16;
                        return;
                    }
                // Single-channel models, one label per volume class, all report one channel.
                case PipetteModelNumber.MODEL_SINGLE_CHANNEL_12_5:
                case PipetteModelNumber.MODEL_SINGLE_CHANNEL_50:
                case PipetteModelNumber.MODEL_SINGLE_CHANNEL_125:
                case PipetteModelNumber.MODEL_SINGLE_CHANNEL_300:
                case PipetteModelNumber.MODEL_SINGLE_CHANNEL_1250:
                case PipetteModelNumber.MODEL_SINGLE_CHANNEL_5000:
                    {
                        source.Channels = 1;
                        return;
                    }
                // The two SC models also set Channels to 1, through a block kept separate from the
                // single-channel group.
                case PipetteModelNumber.MODEL_VOYAGER_SC_20:
                case PipetteModelNumber.MODEL_VOYAGER_SC_125:
                    {
                        source.Channels = 1;
                        return;
                    }
            }
        }

        /// <summary>
        /// Sets Type from the model family rather than the channel count. For example,
        /// MODEL_VOYAGER_8CH_300 gives Voyager and MODEL_MULTI_CHANNEL_8CH_300 gives MultiChannel,
        /// though SetChannels gives both 8. An unlisted model leaves Type unchanged.
        /// </summary>
        public static void SetPipetteType(this GetInfoCommand source, PipetteModelNumber model)
        {
            switch (model)
            {
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_8CH_12_5:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_12CH_12_5:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_16CH_12_5:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_8CH_50:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_12CH_50:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_16CH_50:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_8CH_125:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_12CH_125:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_16CH_125:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_8CH_300:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_12CH_300:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_8CH_1250:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_12CH_1250:
                case PipetteModelNumber.MODEL_VOYAGER_SC_20:
                case PipetteModelNumber.MODEL_VOYAGER_SC_125:
                    {
                        source.Type = PipetteType.MultiChannel;
                        return;
                    }
                // Voyager models of every listed channel count, from 4 to 12, map to the Voyager
                // type.
                case PipetteModelNumber.MODEL_VOYAGER_8CH_12_5:
                case PipetteModelNumber.MODEL_VOYAGER_12CH_12_5:
                case PipetteModelNumber.MODEL_VOYAGER_8CH_50:
                case PipetteModelNumber.MODEL_VOYAGER_12CH_50:
                case PipetteModelNumber.MODEL_VOYAGER_8CH_125:
                case PipetteModelNumber.MODEL_VOYAGER_12CH_125:
                case PipetteModelNumber.MODEL_VOYAGER_4CH_300:
                case PipetteModelNumber.MODEL_VOYAGER_6CH_300:
                case PipetteModelNumber.MODEL_VOYAGER_8CH_300:
                case PipetteModelNumber.MODEL_VOYAGER_4CH_1250:
                case PipetteModelNumber.MODEL_VOYAGER_6CH_1250:
                case PipetteModelNumber.MODEL_VOYAGER_8CH_1250:
                    {
                        source.Type = PipetteType.Voyager;
                        return;
                    }

                case PipetteModelNumber.MODEL_SINGLE_CHANNEL_12_5:
                case PipetteModelNumber.MODEL_SINGLE_CHANNEL_50:
                case PipetteModelNumber.MODEL_SINGLE_CHANNEL_125:
                case PipetteModelNumber.MODEL_SINGLE_CHANNEL_300:
                case PipetteModelNumber.MODEL_SINGLE_CHANNEL_1250:
                case PipetteModelNumber.MODEL_SINGLE_CHANNEL_5000:
                    {
                        source.Type = PipetteType.SingleChannel;
                        return;
                    }
            }
        }

        /// <summary>
        /// Sets the Model text and the Volume from the model's volume class, keeping the two in
        /// step. For example, MODEL_MULTI_CHANNEL_16CH_12_5 gives Model "12.5" and Volume 12.5, and
        /// MODEL_VOYAGER_4CH_1250 gives "1250" and 1250. Volume is never reset, so an unlisted
        /// model keeps whatever Volume the command already held.
        /// </summary>
        public static void SetVolume(this GetInfoCommand source, PipetteModelNumber pipetteModel)
        {
            // Model is cleared before the switch, so every call overwrites it. A model that
            // matches no case, or one of the two SC cases that set only Volume, ends with an empty
            // Model.
            source.Model = "";
            switch (pipetteModel)
            {
                case PipetteModelNumber.MODEL_SINGLE_CHANNEL_12_5:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_8CH_12_5:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_12CH_12_5:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_16CH_12_5:
                case PipetteModelNumber.MODEL_VOYAGER_8CH_12_5:
                case PipetteModelNumber.MODEL_VOYAGER_12CH_12_5:
                    {
                        source.Model = "12.5";
                        // The M suffix makes 12.5 a decimal literal; the other branches assign
                        // whole numbers, which need no suffix.
                        source.Volume = 12.5M;
                        return;
                    }
                case PipetteModelNumber.MODEL_SINGLE_CHANNEL_50:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_8CH_50:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_12CH_50:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_16CH_50:
                case PipetteModelNumber.MODEL_VOYAGER_8CH_50:
                case PipetteModelNumber.MODEL_VOYAGER_12CH_50:
                    {
                        source.Model = "50";
                        source.Volume = 50;
                        return;
                    }

                case PipetteModelNumber.MODEL_SINGLE_CHANNEL_125:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_8CH_125:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_12CH_125:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_16CH_125:
                case PipetteModelNumber.MODEL_VOYAGER_8CH_125:
                case PipetteModelNumber.MODEL_VOYAGER_12CH_125:

                    {
                        source.Model = "125";
                        source.Volume = 125;
                        return;
                    }

                case PipetteModelNumber.MODEL_SINGLE_CHANNEL_300:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_8CH_300:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_12CH_300:
                case PipetteModelNumber.MODEL_VOYAGER_4CH_300:
                case PipetteModelNumber.MODEL_VOYAGER_6CH_300:
                case PipetteModelNumber.MODEL_VOYAGER_8CH_300:
                    {
                        source.Model = "300";
                        source.Volume = 300;
                        return;
                    }

                case PipetteModelNumber.MODEL_SINGLE_CHANNEL_1250:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_8CH_1250:
                case PipetteModelNumber.MODEL_MULTI_CHANNEL_12CH_1250:
                case PipetteModelNumber.MODEL_VOYAGER_4CH_1250:
                case PipetteModelNumber.MODEL_VOYAGER_6CH_1250:
                case PipetteModelNumber.MODEL_VOYAGER_8CH_1250:
                    {
                        source.Model = "1250";
                        source.Volume = 1250;
                        return;
                    }
                // The 5000 class exists only as a single-channel model here, so this block has a
                // single label.
                case PipetteModelNumber.MODEL_SINGLE_CHANNEL_5000:
                    {
                        source.Model = "5000";
                        source.Volume = 5000;
                        return;
                    }
                case PipetteModelNumber.MODEL_VOYAGER_SC_20:
                    {
                        source.Volume = 300;
                        return;

                    }
                case PipetteModelNumber.MODEL_VOYAGER_SC_125:
                    {
                        source.Volume = 1250;
                        return;
                    }
            }
        }

        /// <summary>
        /// Convenience overload: passing 0 as the ModuleType sends the call down the model-based
        /// branch of the overload below. Example: SetFirmwareNumber(cmd, MODEL_VOYAGER_8CH_50) sets
        /// Firmware to VoyagerIII.
        /// </summary>
        public static void SetFirmwareNumber(this GetInfoCommand source, PipetteModelNumber pipetteModel)
        {
            SetFirmwareNumber(source, pipetteModel, 0);
        }

        /// <summary>
        /// Chooses Firmware from the pipette model when uniqueType is 0. Otherwise it chooses from
        /// the module type alone and ignores pipetteModel. Neither path has a default, so unmatched
        /// input leaves Firmware untouched.
        /// </summary>
        public static void SetFirmwareNumber(this GetInfoCommand source, PipetteModelNumber pipetteModel, ModuleType uniqueType)
        {
            // The literal 0 converts implicitly to any enum type, so this compares against the
            // zero value of ModuleType whether or not a named member carries it.
            if (uniqueType == 0)
            {
                // Model-based mapping: the single-channel and multi-channel models share
                // PipetteIII, the Voyager multi-channel models get VoyagerIII, and the two SC
                // models get DOne.
                switch (pipetteModel)
                {
                    case PipetteModelNumber.MODEL_SINGLE_CHANNEL_12_5:
                    case PipetteModelNumber.MODEL_MULTI_CHANNEL_8CH_12_5:
                    case PipetteModelNumber.MODEL_MULTI_CHANNEL_12CH_12_5:
                    case PipetteModelNumber.MODEL_MULTI_CHANNEL_16CH_12_5:
                    case PipetteModelNumber.MODEL_SINGLE_CHANNEL_50:
                    case PipetteModelNumber.MODEL_MULTI_CHANNEL_8CH_50:
                    case PipetteModelNumber.MODEL_MULTI_CHANNEL_12CH_50:
                    case PipetteModelNumber.MODEL_MULTI_CHANNEL_16CH_50:
                    case PipetteModelNumber.MODEL_SINGLE_CHANNEL_125:
                    case PipetteModelNumber.MODEL_MULTI_CHANNEL_8CH_125:
                    case PipetteModelNumber.MODEL_MULTI_CHANNEL_12CH_125:
                    case PipetteModelNumber.MODEL_MULTI_CHANNEL_16CH_125:
                    case PipetteModelNumber.MODEL_SINGLE_CHANNEL_300:
                    case PipetteModelNumber.MODEL_MULTI_CHANNEL_8CH_300:
                    case PipetteModelNumber.MODEL_MULTI_CHANNEL_12CH_300:
                    case PipetteModelNumber.MODEL_SINGLE_CHANNEL_1250:
                    case PipetteModelNumber.MODEL_MULTI_CHANNEL_8CH_1250:
                    case PipetteModelNumber.MODEL_MULTI_CHANNEL_12CH_1250:
                    case PipetteModelNumber.MODEL_SINGLE_CHANNEL_5000:
                        {
                            source.Firmware = FirmwareType.PipetteIII;
                            return;
                        }

                    // Every Voyager model named with a channel count falls in this block, across
                    // all listed volumes.
                    case PipetteModelNumber.MODEL_VOYAGER_8CH_12_5:
                    case PipetteModelNumber.MODEL_VOYAGER_12CH_12_5:
                    case PipetteModelNumber.MODEL_VOYAGER_8CH_50:
                    case PipetteModelNumber.MODEL_VOYAGER_12CH_50:
                    case PipetteModelNumber.MODEL_VOYAGER_8CH_125:
                    case PipetteModelNumber.MODEL_VOYAGER_12CH_125:
                    case PipetteModelNumber.MODEL_VOYAGER_4CH_300:
                    case PipetteModelNumber.MODEL_VOYAGER_6CH_300:
                    case PipetteModelNumber.MODEL_VOYAGER_8CH_300:
                    case PipetteModelNumber.MODEL_VOYAGER_4CH_1250:
                    case PipetteModelNumber.MODEL_VOYAGER_6CH_1250:
                    case PipetteModelNumber.MODEL_VOYAGER_8CH_1250:
                        {
                            source.Firmware = FirmwareType.VoyagerIII;
                            return;
                        }
                    // The SC pair gets its own firmware type, separate from the other Voyager
                    // models.
                    case PipetteModelNumber.MODEL_VOYAGER_SC_20:
                    case PipetteModelNumber.MODEL_VOYAGER_SC_125:
                        {
                            source.Firmware = FirmwareType.DOne;
                            return;
                        }
                }
            }
            else
            {
                // Module types are compared by range. Types below ZALLEREX_MAG leave
                // Firmware unchanged; types from ZALLEREX_MAG up to
                // LAST get Zallerex.
                if (uniqueType < ModuleType.ZALLEREX_MAG) { }
                else
                if (uniqueType < ModuleType.LAST)
                {
                    // Example: a uniqueType equal to ZALLEREX_MAG sets Zallerex. One equal to LAST
                    // or above fails both tests and, like types below ZALLEREX_MAG, leaves
                    // Firmware as it was.
                    source.Firmware = FirmwareType.Zallerex;
                }
            }
        }

    }
}
