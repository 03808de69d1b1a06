namespace Access.SG.GST.JsonConverter.Models
{
    /// <summary>
    /// One field-level detail of an API reply: the field the service names and its message.
    /// </summary>
    public class FieldInfoList
    {
        public string Field { get; set; }

        public string Message { get; set; }
    }
}
