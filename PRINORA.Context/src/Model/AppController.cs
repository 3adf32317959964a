using System;
using Net.Tortevik.PRINORA.Context.ChannelToService;
using Net.Tortevik.PRINORA.Context.Model.Job.Controllers;

namespace Net.Tortevik.PRINORA.Context.Model
{
    /// <summary>
    /// The channels to the backup service: one for ordinary calls, one with a long timeout for long requests.
    /// </summary>
    public class AppController
    {
        public ChannelHandler ChannelHandler { get; } = new ChannelHandler(TimeSpan.FromMinutes(1), true);

        public ChannelHandler LongRequestChannelHandler { get; } = new ChannelHandler(TimeSpan.FromMinutes(30));

        public JobsController JobsController { get; } = new JobsController();

        public UpdateController UpdateController { get; } = new UpdateController();
    }
}
