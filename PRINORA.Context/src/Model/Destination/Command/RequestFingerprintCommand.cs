using System;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Progress;

namespace Net.Tortevik.PRINORA.Context.Model.Destination.Command
{
    /// <summary>Tests the destination through the service and keeps what the service reports of the server.</summary>
    public class RequestFingerprintCommand : AbstractCommand
    {
        private readonly RequestFingerprintModel _model;

        public RequestFingerprintCommand(RequestFingerprintModel model)
        {
            _model = model;
        }

        protected override void OnExecute(object parameter)
        {
            _model.ProgressStatus.Value = ProgressStatus.RUNNING;
            try
            {
                var result = _model.Destination.RequestServerData(_model.Parameters);
                _model.Take(result.Data);
                _model.ErrorMessage = result.IsSuccess ? null : result.Message;
            }
            catch (Exception e)
            {
                _model.ErrorMessage = e.Message;
                throw;
            }
            finally
            {
                _model.ProgressStatus.Value = ProgressStatus.Finished;
            }
        }
    }
}
