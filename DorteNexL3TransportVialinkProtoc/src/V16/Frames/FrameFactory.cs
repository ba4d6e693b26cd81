/*
 * Builds empty frame objects for the V16 protocol, choosing the concrete request or response class
 * from a numeric message type or from the runtime type of a command. Request creation goes through
 * the single-argument CreateRequest, which the header overload wraps. A response is either built
 * to take a received header as is, or filled from a command through its FromCommand and then given
 * data from the request header. Message types that share a frame class, such as open-read and
 * open-write, are told apart only by the message type kept in the header. Unlisted types and
 * commands raise NotImplementedException.
 */
using System;
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.Frames;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.VialinkProtocol.V16.Frames.FileSystemManagement;

namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames
{
    internal class FrameFactory : IFrameFactory<RequestHeader, ResponseHeader>
    {
        public FrameFactory() { }
        /// <summary>
        /// Builds the frame through the one-argument overload and then replaces its header with the
        /// given one. The message type written there is discarded, so the result carries whatever
        /// MsgType the passed header holds. The cast throws InvalidCastException if an override of
        /// the other overload returns a frame that is not a BaseRequest.
        /// </summary>
        public virtual FrameBase CreateRequest(ushort msgType, RequestHeader header)
        {
            BaseRequest request = (BaseRequest)CreateRequest(msgType);
            request.Header = header;

            return request;
        }

        public virtual FrameBase CreateRequest(ushort msgType)
        {
            // The ushort is cast to MessageTypes without a range check. Any value that matches no
            // arm, including a number with no enum member, reaches the discard arm and throws
            // NotImplementedException.
            BaseRequest request = (MessageTypes)msgType switch
            {
                MessageTypes.GetInfo => new GetInfoRequest(),
                MessageTypes.FileAccessListAssistPlusApplications => new ListApplicationsRequest(),
                MessageTypes.FileAccessOpenWrite or MessageTypes.FileAccessOpenRead => new FileAccessOpenReadWriteRequest(),
                MessageTypes.FileAccessClose => new FileAccessCloseRequest(),
                MessageTypes.FileAccessRead or MessageTypes.FileAccessWrite => new FileAccessReadWriteRequest(),
                MessageTypes.GetFreeUserSpace => new GetFreeUserSpaceRequest(),
                MessageTypes.GetInfoPipette => new GetInfoPipetteRequest(),
                MessageTypes.GetInfoAssist => new GetInfoAssistRequest(),
                MessageTypes.GetStatus => new GetStatusRequest(),
                MessageTypes.SetTipboxInfo => new SetTipboxInfoRequest(),
                MessageTypes.SetTimeDate => new SetTimeDateRequest(),
                MessageTypes.ProgramGetInfo => new ProgramGetInfoRequest(),
                MessageTypes.ProgramStart => new StartProgramRequest(),
                MessageTypes.GetStepTextData => new GetStepTextDataRequest(),
                MessageTypes.ProgramPause => new PauseRequest(),
                MessageTypes.ProgramContinue => new ContinueRequest(),
                MessageTypes.ProgramAbort => new AbortRequest(),
                MessageTypes.ExitComMode => new EmptyRequest(),
                MessageTypes.ReadCustomProgram => new ReadCustomProgramRequest(),
                MessageTypes.ReadServiceHistoryEntry => new ReadServiceHistoryEntryRequest(),
                MessageTypes.WriteServiceHistoryEntry => new WriteServiceHistoryEntryRequest(),
                MessageTypes.ErrorRecovery => new ErrorRecoveryRequest(),
                MessageTypes.SetAction => new SetActionRequest(),
                _ => throw new NotImplementedException()
            };
            // Needed because several message types share one class. FileAccessOpenRead and
            // FileAccessOpenWrite both produce a FileAccessOpenReadWriteRequest, and only this
            // field records which was asked for. It relies on the request constructor having
            // created a header, as the shown ones do.
            request.Header.MsgType = msgType;
            return request;
        }

        /// <summary>
        /// Picks the response class for a file-system command from its Mode rather than its type.
        /// Open modes, read/write modes and close map onto three classes, and any other mode falls
        /// back to a close response instead of throwing.
        /// </summary>
        private BaseResponse HandleFileSystemCommands(FileSystemAccessCommand fsCommand)
        {
            return fsCommand.Mode switch
            {
                FileAccessMode.Open_Write or FileAccessMode.Open_Read => new FileAccessOpenReadWriteResponse(),
                FileAccessMode.Write or FileAccessMode.Read => new FileAccessReadWriteResponse(),
                FileAccessMode.Close => new FileAccessCloseResponse(),
                _ => new FileAccessCloseResponse()
            };
        }

        /// <summary>
        /// Used for a received response. The frame class comes from the message type with the same
        /// mapping as CreateRequest. The given header then replaces the one the constructor built,
        /// including the MsgType the constructor set.
        /// </summary>
        public virtual FrameBase CreateResponse(ushort messageType, ResponseHeader header)
        {
            BaseResponse response = (MessageTypes)messageType switch
            {
                MessageTypes.GetInfo => new GetInfoResponse(),
                MessageTypes.FileAccessListAssistPlusApplications => new ListApplicationsResponse(),
                MessageTypes.FileAccessOpenWrite or MessageTypes.FileAccessOpenRead => new FileAccessOpenReadWriteResponse(),
                MessageTypes.FileAccessClose => new FileAccessCloseResponse(),
                MessageTypes.FileAccessRead or MessageTypes.FileAccessWrite => new FileAccessReadWriteResponse(),
                MessageTypes.GetFreeUserSpace => new GetFreeUserSpaceResponse(),
                MessageTypes.GetInfoPipette => new GetInfoPipetteResponse(),
                MessageTypes.GetInfoAssist => new GetInfoAssistResponse(),
                MessageTypes.GetStatus => new GetStatusResponse(),
                MessageTypes.SetTipboxInfo => new SetTipboxInfoResponse(),
                MessageTypes.SetTimeDate => new SetTimeDateResponse(),
                MessageTypes.ProgramGetInfo => new ProgramGetInfoResponse(),
                MessageTypes.ProgramStart => new StartProgramResponse(),
                MessageTypes.GetStepTextData => new GetStepTextDataResponse(),
                MessageTypes.ProgramPause => new PauseResponse(),
                MessageTypes.ProgramContinue => new ContinueResponse(),
                MessageTypes.ProgramAbort => new AbortResponse(),
                MessageTypes.ExitComMode => new EmptyResponse(),
                MessageTypes.ReadCustomProgram => new ReadCustomProgramResponse(),
                MessageTypes.ReadServiceHistoryEntry => new ReadServiceHistoryEntryResponse(),
                MessageTypes.WriteServiceHistoryEntry => new WriteServiceHistoryEntryResponse(),
                MessageTypes.ErrorRecovery => new ErrorRecoveryResponse(),
                MessageTypes.SetAction => new SetActionResponse(),
                _ => throw new NotImplementedException()
            };
            response.Header = header;
            return response;
        }

        /// <summary>
        /// Used when answering a command: the first switch arm whose pattern matches the command's
        /// runtime type wins, and FileSystemAccessCommand is handed to HandleFileSystemCommands.
        /// TerminateCommunicationCommand maps to EmptyResponse, the same class CreateResponse gives
        /// for ExitComMode.
        /// </summary>
        public virtual FrameBase CreateResponse(AbstractCommand command, RequestHeader request)
        {
            BaseResponse? response = command switch
            {
                GetInfoCommand => new GetInfoResponse(),
                GetFreeUserSpaceCommand => new GetFreeUserSpaceResponse(),
                GetStatusCommand => new GetStatusResponse(),
                ListApplicationsCommand => new ListApplicationsResponse(),
                GetInfoPipetteCommand => new GetInfoPipetteResponse(),
                GetInfoAssistCommand => new GetInfoAssistResponse(),
                GetProgramInfoCommand => new ProgramGetInfoResponse(),
                FileSystemAccessCommand fsCommand => HandleFileSystemCommands(fsCommand),
                StartProgramCommand => new StartProgramResponse(),
                GetStepTextDataCommand => new GetStepTextDataResponse(),
                SetTipboxInfoCommand => new SetTipboxInfoResponse(),
                SetTimeDateCommand => new SetTimeDateResponse(),
                PauseCommand => new PauseResponse(),
                ContinueCommand => new ContinueResponse(),
                AbortCommand => new AbortResponse(),
                ReadCustomProgramCommand => new ReadCustomProgramResponse(),
                ReadServiceHistoryEntryCommand => new ReadServiceHistoryEntryResponse(),
                WriteServiceHistoryEntryCommand => new WriteServiceHistoryEntryResponse(),
                TerminateCommunicationCommand => new EmptyResponse(),
                ErrorRecoveryCommand => new ErrorRecoveryResponse(),
                SetActionCommand => new SetActionResponse(),
                _ => throw new NotImplementedException()
            };

            // FromCommand copies the command's values and sequence number into the frame.
            // SetHeader runs afterwards, so anything it writes from the request header takes
            // precedence over header fields that FromCommand set.
            response?.FromCommand(command);
            response?.Header?.SetHeader(request);
            return response;
        }
    }
}
