/*
 * Connects to a license service over a TCP remoting channel when constructed, then walks a product
 * family's codes to find the first usable non-demo license and wraps it as a LicenseInfo. Host and
 * Port report the connection only while a service proxy exists.
 */
using System.Collections.Generic;
using BRIRITOR.Common.RemotingLayer;
using BRIRITOR.Phoenix.License;
using BRIRITOR.Phoenix.Services;

namespace SisPremiseApp.Core
{
    internal class License
    {
        private ILicenseService _service = null;
        private string _serviceHost = null;
        private int _servicePort = 0;

        public License(string host, int port)
        {
            _serviceHost = host;
            _servicePort = port;
            _service = CreateLicenseService(_serviceHost, _servicePort);
        }

        private static ILicenseService CreateLicenseService(string host, int port)
        {
            string address = string.Format("tcp://{0}:{1}/SageBRIRITOR_Server", host, port.ToString());
            return ChannelFactory.CreateChannel<ILicenseService>(address);
        }

        public LicenseInfo LoadInfo(ProductSku.Family productFamily)
        {
            // Codes are checked in the order the service returns them, so the first match wins.
            List<string> productCodeList = _service.GetProductCodeList(productFamily);
            foreach (string productCode in productCodeList)
            {
                LicenseServiceMessage msg = _service.GetLicenseItem(productCode, "");
                // A license is used only when the message and license exist and BoolValue is true;
                // otherwise the loop moves on.
                if (msg != null && msg.License != null && msg.BoolValue)
                {
                    // Ignore demo license
                    if (!msg.License.IsDemoLicense())
                    {
                        return new LicenseInfo(msg.License.ProductCode, msg.License.SNO,
                                               msg.License.ExtraProperties, msg.License.GeneralProperties);
                    }
                }
            }

            // Null means no code yielded a non-demo license, which includes an empty code list.
            return null;
        }

        public string Host
        {
            get
            {
                // Returns null instead of the stored host when no proxy was created.
                return _service != null ? _serviceHost : null;
            }
        }
        public int Port
        {
            get
            {
                return (_service != null ? _servicePort : 0);
            }
        }
    }
}
