/*
 * Pairs request data with its array of responses, implementing IMainModel.
 */
namespace Models
{
    public class RequestModel : IMainModel
    {
        public RequestDataModel data { get; set; }
        public ResponseModel[] responses { get; set; }
    }
}
