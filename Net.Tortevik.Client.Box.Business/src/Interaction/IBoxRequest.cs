/*
 * Contract for a Box call that runs through a BoxClient and returns a typed response.
 */
using Net.Tortevik.Client.Common.Model;

namespace Net.Tortevik.Client.Box.Business.Interaction {

    public interface IBoxRequest<T> where T : IServiceData, new() {

        BoxResponse<T> Execute(BoxClient boxClient);
    }
}
