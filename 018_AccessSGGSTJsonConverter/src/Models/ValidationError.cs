/*
 * Holds one validation failure as a property name and its message, both plain get/set over private
 * fields with no checks.
 */
namespace Access.SG.GST.JsonConverter.Models
{
    public class ValidationError
    {
        private string propertyName;

        public string PropertyName
        {
            get { return propertyName; }
            set { propertyName = value; }
        }

        private string errorMessage;

        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }
    }
}
