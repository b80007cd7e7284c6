/*
 * Looks up a printer by friendly name through ILocalDevices and copies its state, firmware
 * revision, model names, product and serial numbers and service ID into a DeviceQueryData, logging
 * each value. A null name, an unknown device or a read that throws is logged as an error, and the
 * same result object is returned with its success flags not set. When the failure is an
 * HttpCommunicationException, the HTTP response code is logged as well.
 */
using System;
using Com.HP.App.Device;
using Com.HP.App.Device.Communication;
using Com.HP.App.Device.DeviceSearch;
using Com.HP.App.Device.HPHTTPProxy;

namespace IXVEVO.CommonTools.ZENLELIX
{
    public class DeviceQuery : IDeviceQuery
    {
        #region Fields

        private ILogger m_logger;
        private ILocalDevices m_localDevices;

        #endregion

        #region Constructor

        public DeviceQuery(ILogger logger, ILocalDevices localDevices)
        {
            m_logger = logger;
            m_localDevices = localDevices;
        }
        #endregion

        #region Implement IDevicQuery

        public DeviceQueryData GetDeviceQueryData(string printerFriendlyName)
        {
            // Created up front so that every path returns an object; only the path where every
            // read succeeds sets WasQuerySuccessful and IsQueryComplete.
            DeviceQueryData deviceQueryData = new DeviceQueryData();

            if(printerFriendlyName == null)
            {
                m_logger.LogError("printerFriendlyName cannot be null", LogCat.DeviceQuery);
            }
            else
            {
                m_logger.LogInfo("Getting IHPDevice object from ILocalDevices object", LogCat.DeviceQuery);

                // GetDevice is called outside the try block, so an exception thrown by this call
                // reaches the caller instead of being logged here.
                IHPDevice device = m_localDevices.GetDevice(printerFriendlyName);
                
                if(device == null)
                {
                    m_logger.LogError(String.Format("Could not create IHPDevice object for printer friendly name: {0}", printerFriendlyName), LogCat.DeviceQuery);
                }
                else
                {
                    try
                    {
                        m_logger.LogInfo("IHPDevice object created, now querying for data...", LogCat.DeviceQuery);

                        // The properties are read one at a time; if a read throws, the values
                        // already copied stay in the result and the rest keep their defaults.
                        deviceQueryData.DeviceState = device.DeviceState.ToString();
                        m_logger.LogInfo(String.Format("  DeviceState = {0}", deviceQueryData.DeviceState), LogCat.DeviceQuery);

                        deviceQueryData.FwRevision = device.FwRevision;
                        m_logger.LogInfo(String.Format("  FwRevision = {0}", deviceQueryData.FwRevision), LogCat.DeviceQuery);

                        deviceQueryData.MakeAndModel = device.MakeAndModel;
                        m_logger.LogInfo(String.Format("  MakeAndModel = {0}", deviceQueryData.MakeAndModel), LogCat.DeviceQuery);

                        deviceQueryData.MakeAndModelBase = device.MakeAndModelBase;
                        m_logger.LogInfo(String.Format("  MakeAndModelBase = {0}", deviceQueryData.MakeAndModelBase), LogCat.DeviceQuery);

                        deviceQueryData.MakeAndModelFirmwareDownload = device.MakeAndModelFirmwareDownload;
                        m_logger.LogInfo(String.Format("  MakeAndModelFirmwareDownload = {0}", deviceQueryData.MakeAndModelFirmwareDownload), LogCat.DeviceQuery);

                        deviceQueryData.ProductNumber = device.ProductNumber;
                        m_logger.LogInfo(String.Format("  ProductNumber = {0}", deviceQueryData.ProductNumber), LogCat.DeviceQuery);

                        deviceQueryData.SerialNumber = device.SerialNumber;
                        m_logger.LogInfo(String.Format("  SerialNumber = {0}", deviceQueryData.SerialNumber), LogCat.DeviceQuery);

                        deviceQueryData.ServiceID = device.ServiceID;
                        m_logger.LogInfo(String.Format("  ServiceID = {0}", deviceQueryData.ServiceID), LogCat.DeviceQuery);

                        // Reached only after every property read above has succeeded.
                        deviceQueryData.WasQuerySuccessful = true;
                        m_logger.LogInfo(String.Format("  WasQuerySuccessful = {0}", deviceQueryData.WasQuerySuccessful ), LogCat.DeviceQuery);

                        deviceQueryData.IsQueryComplete = true;
                        m_logger.LogInfo(String.Format("  IsQueryComplete = {0}", deviceQueryData.IsQueryComplete), LogCat.DeviceQuery);

                    }
                    catch (Exception e)
                    {
                        m_logger.LogError(String.Format("Exception querying device data: {0}", e.Message), LogCat.DeviceQuery);
                        m_logger.LogError(e, LogCat.DeviceQuery);

                        // Only HttpCommunicationException carries an HTTP response, so only for
                        // that type is the response code logged in addition to the message and the
                        // exception.
                        HttpCommunicationException httpCommunicationException = e as HttpCommunicationException;
                        
                        if(httpCommunicationException != null)
                        {
                            HttpResponse response = httpCommunicationException.Response;
                            m_logger.LogError(String.Format("HTTP Response Code: {0}", response.ResponseCode), LogCat.DeviceQuery);
                        }
                    }
                }
            }

            return deviceQueryData;
        }

        #endregion
    }
}
