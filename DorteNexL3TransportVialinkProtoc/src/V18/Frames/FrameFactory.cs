/*
 * Turns a 16-bit message type code or a command object into the matching request or response frame
 * for this protocol level. Any code or command type it does not list is handed to the V17 factory
 * it derives from. The code overloads pick a frame by code alone: a request is built first and
 * then given the supplied header, while a response gets the supplied header once its type is
 * chosen. The command overload fills the frame body from the command and derives the response
 * header from the request header.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.Frames;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.VialinkProtocol.Commands.ExternalModules;
using DorteNex.L3_Transport.VialinkProtocol.Commands.RemoteMode.RunActions;
using DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using DorteNex.L3_Transport.VialinkProtocol.V18.Frames.RemoteMode.SetRunAction;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;

// here is the right place where frames are paired with commands and request and response methods types are selected 
internal class FrameFactory : V17.Frames.FrameFactory
{
    /// <summary>
    /// Builds the frame through the single-argument overload, so the code-to-type mapping lives in
    /// one place, and then swaps in the supplied header. That header replaces the one whose MsgType
    /// was just stamped, so the supplied header keeps whatever MsgType it already carries.
    /// </summary>
    public override FrameBase CreateRequest(ushort msgType, RequestHeader header)
    {
        // The cast assumes the single-argument overload yields a BaseRequest. Its own switch
        // already casts the V17 fallback result, so a frame of another type would throw there
        // first.
        var request = (BaseRequest)CreateRequest(msgType);
        request.Header = header;
        return request;
    }

    public override FrameBase CreateRequest(ushort msgType)
    {
        // ExitComMode, ResetIntoBootloader, PowerOff and ErrorRecovery all share EmptyRequest, so
        // the frame type alone cannot tell them apart. Codes absent here, such as GetStatus,
        // GetInfoAssist, GetInfoPipette and ProgramGetInfo, go to the V17 factory. The cast to
        // BaseRequest throws InvalidCastException if that factory returns another frame type.
        BaseRequest request = (MessageTypes)msgType switch
        {
        MessageTypes.GetInfo => new GetInfoRequest(),
        MessageTypes.ExitComMode => new EmptyRequest(),
        MessageTypes.ResetIntoBootloader => new EmptyRequest(), 
        MessageTypes.GetStatusZalleRex => new GetStatusZalleRexRequest(),
        MessageTypes.SaveParameterPersistently => new SaveParameterPersistentlyRequest(),
        MessageTypes.PowerOff => new EmptyRequest(),
        MessageTypes.SetActionInitialize => new SetActionInitializeRequest(),
        MessageTypes.SetActionMove => new SetActionMoveRequest(),
        MessageTypes.SetActionTemperature => new SetActionTemperatureRequest(), 
        MessageTypes.SetHmiDefaults => new SetHmiDefaultsRequest(), 
        MessageTypes.GetHmiDefaults => new GetHmiDefaultsRequest(), 
        MessageTypes.SetHmiLockState => new SetHmiLockStateRequest(), 
        MessageTypes.SetBluetoothName => new SetBluetoothNameRequest(), 
        MessageTypes.GetBluetoothName => new GetBluetoothNameRequest(), 
        MessageTypes.GetSensorState => new GetSensorStateRequest(), 
        MessageTypes.GetSystemSensorValue => new GetSystemSensorValueRequest(),
        MessageTypes.GetCycleCounterValue => new GetCycleCounterValueRequest(),
        MessageTypes.SetServiceMode => new SetServiceModeRequest(), 
        MessageTypes.SetFactorySettings => new SetFactorySettingsRequest(), 
        MessageTypes.SetLED => new SetLEDRequest(), 
        MessageTypes.SetThermalActuators => new SetThermalActuatorsRequest(), 
        MessageTypes.CheckFanSpeed => new CheckFanSpeedRequest(), 
        MessageTypes.SetBuzzer => new SetBuzzerRequest(), 
        MessageTypes.SetCalibrationParameter => new SetCalibrationParameterRequest(), 
        MessageTypes.GetCalibrationParameter => new GetCalibrationParameterRequest(), 
        MessageTypes.ErrorRecovery => new EmptyRequest(), 
        MessageTypes.GetStatusModule => new GetStatusModuleRequest(), 
        MessageTypes.SetAction => new SetActionRequest(),
        MessageTypes.SetRunAction => new SetRunActionRequest(),
        MessageTypes.GetInfoModule => new GetInfoModuleRequest(),
        _ => (BaseRequest)base.CreateRequest(msgType)
        };

        // Stamping the code into the header is what keeps the shared EmptyRequest frames distinct:
        // a PowerOff request and an ErrorRecovery request differ only in this field.
        request.Header.MsgType = msgType;
        return request;
    }

    public override FrameBase CreateResponse(ushort messageType, ResponseHeader header)
    {
        // This switch does not list the same codes as the request one. It adds GetStatus,
        // GetInfoAssist, GetInfoPipette and ProgramGetInfo, while SetAction and SetRunAction are
        // left to the V17 factory. GetStatus reuses the V16 GetStatusResponse type unchanged.
        BaseResponse response = (MessageTypes)messageType switch
        {
            MessageTypes.GetInfo => new GetInfoResponse(),
            MessageTypes.ExitComMode => new EmptyResponse(),
            MessageTypes.ResetIntoBootloader => new EmptyResponse(), 
            MessageTypes.GetStatusZalleRex => new GetStatusZalleRexResponse(),
            MessageTypes.SaveParameterPersistently => new SaveParameterPersistentlyResponse(),
            MessageTypes.PowerOff => new EmptyResponse(),
            MessageTypes.SetActionInitialize => new SetActionInitializeResponse(),
            MessageTypes.SetActionMove => new SetActionMoveResponse(),
            MessageTypes.SetActionTemperature => new SetActionTemperatureResponse(), 
            MessageTypes.SetHmiDefaults => new SetHmiDefaultsResponse(), 
            MessageTypes.GetHmiDefaults => new GetHmiDefaultsResponse(), 
            MessageTypes.SetHmiLockState => new SetHmiLockStateResponse(), 
            MessageTypes.SetBluetoothName => new SetBluetoothNameResponse(), 
            MessageTypes.GetBluetoothName => new GetBluetoothNameResponse(), 
            MessageTypes.GetSensorState => new GetSensorStateResponse(), 
            MessageTypes.GetSystemSensorValue => new GetSystemSensorValueResponse(),
            MessageTypes.GetCycleCounterValue => new GetCycleCounterValueResponse(),
            MessageTypes.SetServiceMode => new SetServiceModeResponse(), 
            MessageTypes.SetFactorySettings => new SetFactorySettingsResponse(), 
            MessageTypes.SetLED => new SetLEDResponse(), 
            MessageTypes.SetThermalActuators => new SetThermalActuatorsResponse(), 
            MessageTypes.CheckFanSpeed => new CheckFanSpeedResponse(), 
            MessageTypes.SetBuzzer => new SetBuzzerResponse(), 
            MessageTypes.SetCalibrationParameter => new SetCalibrationParameterResponse(), 
            MessageTypes.GetCalibrationParameter => new GetCalibrationParameterResponse(), 
            MessageTypes.ErrorRecovery => new EmptyResponse(), 
            MessageTypes.GetStatus => new V16.Frames.GetStatusResponse(),
            MessageTypes.GetInfoModule => new GetInfoModuleResponse(),
            MessageTypes.GetStatusModule => new GetStatusModuleResponse(),
            MessageTypes.GetInfoAssist => new GetInfoAssistResponse(),
            MessageTypes.GetInfoPipette => new GetInfoPipetteResponse(),
            MessageTypes.ProgramGetInfo => new ProgramGetInfoResponse(),
            _ => (BaseResponse)base.CreateResponse(messageType, header)
        }; 
        // The header is assigned after the switch, so it is attached on both paths, including
        // frames that came from the V17 factory, which also received it.
        response.Header = header;
        return response;
    }

    public override FrameBase CreateResponse(AbstractCommand command, RequestHeader request)
    {
        // Type patterns are tested top to bottom and the first match wins, so a command class
        // derived from a listed one must sit above its base arm to get its own frame.
        // TerminateCommunicationCommand, ResetIntoBootloaderCommand and PowerOffCommand all yield
        // EmptyResponse.
        var response = command switch
        {
            GetInfoCommand=> new GetInfoResponse(),
            TerminateCommunicationCommand=> new EmptyResponse(),
            ResetIntoBootloaderCommand=> new EmptyResponse(), 
            GetStatusZalleRexCommand=> new GetStatusZalleRexResponse(),
            SaveParameterPersistentlyCommand=> new SaveParameterPersistentlyResponse(),
            PowerOffCommand=> new EmptyResponse(),
            SetActionInitializeCommand=> new SetActionInitializeResponse(),
            SetActionMoveCommand=> new SetActionMoveResponse(),
            SetActionTemperatureCommand=> new SetActionTemperatureResponse(), 
            GetHmiDefaultsCommand=> new GetHmiDefaultsResponse(),
            SetHmiDefaultsCommand=> new SetHmiDefaultsResponse(), 
            SetHmiLockStateCommand=> new SetHmiLockStateResponse(), 
            GetBluetoothNameCommand=> new GetBluetoothNameResponse(), 
            SetBluetoothNameCommand=> new SetBluetoothNameResponse(), 
            GetSensorStateCommand=> new GetSensorStateResponse(), 
            GetSystemSensorValueCommand=> new GetSystemSensorValueResponse(),
            GetCycleCounterValueCommand=> new GetCycleCounterValueResponse(),
            SetServiceModeCommand=> new SetServiceModeResponse(), 
            SetFactorySettingsCommand=> new SetFactorySettingsResponse(), 
            SetLEDCommand=> new SetLEDResponse(), 
            SetThermalActuatorsCommand=> new SetThermalActuatorsResponse(), 
            CheckFanSpeedCommand=> new CheckFanSpeedResponse(), 
            SetBuzzerCommand=> new SetBuzzerResponse(),
            GetCalibrationParameterCommand=> new GetCalibrationParameterResponse(), 
            SetCalibrationParameterCommand=> new SetCalibrationParameterResponse(), 
            GetStatusCommand=> new V16.Frames.GetStatusResponse(),
            GetInfoModuleCommand=> new GetInfoModuleResponse(),
            GetStatusModuleCommand=> new GetStatusModuleResponse(),
            GetInfoAssistCommand=> new GetInfoAssistResponse(),
            GetInfoPipetteCommand=> new GetInfoPipetteResponse(),
            GetProgramInfoCommand=> new ProgramGetInfoResponse(),
            SetActionCommand=> new SetActionResponse(),
            SetRunActionCommand=> new SetRunActionResponse(),
            _ => (BaseResponse)base.CreateResponse(command, request),
        };
        // The null-conditional calls cover a null result from the V17 fallback. The boolean from
        // FromCommand is not used, so the frame is returned whether or not its body was filled
        // from the command.
        response?.FromCommand(command);
        // Header?. also covers a response whose Header is null; SetHeader derives the reply header
        // from the request header.
        response?.Header?.SetHeader(request);
        return response;
    }
}
