/*
 * Wraps a SOAP application-management service and two lookup services (dictionary and enterprise)
 * for one device, so a caller can fetch incoming veterinary documents and accept an incoming
 * consignment. Each business call opens or reuses a cached client, serializes a request into the
 * data of one shared submitApplicationRequest, submits it, and polls GetResponse until the
 * application finishes. The result XML is then deserialized into the matching response type.
 * GetDocuments also calls RequestDocInfo, which fills in unit names and consignor names through
 * the other two clients. Every failure is reported through device.SetResponse and turned into a
 * false return, so callers see only a bool.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using System;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Xml.Serialization;
using System.ServiceModel.Channels;
using TaldaVio.Models;
using TaldaVio.VetisAPI;
using TaldaVio.VetisDictionaryAPI;
using TaldaVio.VetisEnterpriseAPI;
using Consignment = TaldaVio.VetisAPI.Consignment;
using ConsignmentDocumentList = TaldaVio.VetisAPI.ConsignmentDocumentList;
using Delivery = TaldaVio.VetisAPI.Delivery;
using FaultInfo = TaldaVio.VetisAPI.FaultInfo;
using User = TaldaVio.VetisAPI.User;
using VetDocument = TaldaVio.VetisAPI.VetDocument;
using Waybill = TaldaVio.VetisAPI.Waybill;

namespace TaldaVio
{
    /// <summary>
    /// Holds per-device connection state. The three clients and the shared authRequest live as long
    /// as the instance, so calls on one instance build on each other's state.
    /// </summary>
    public class VetisCommon
    {
        /// <summary>
        /// Source of the API key, issuer code, login names, basic-auth credentials and enterprise
        /// GUID, and the sink for every error message.
        /// </summary>
        private readonly Devices_v2 device;
        /// <summary>
        /// Service identifier put into every submitted application.
        /// </summary>
        private const string MercuryG2B = "mercury-g2b.service";
        /// <summary>
        /// Default service addresses; the constructor swaps their host part, so only the path after
        /// the host is fixed here.
        /// </summary>
        private readonly string endPoint = "https://api.vetrf.ru/platform/services/2.1/ApplicationManagementService";
        private readonly string endPointDictionary = "https://api.vetrf.ru/platform/services/2.1/DictionaryService";
        private readonly string endPointEnterprise = "https://api.vetrf.ru/platform/services/2.1/EnterpriseService";

        /// <summary>
        /// Fixes the endpoints and builds the authentication envelope once; nothing is opened here,
        /// and connections are made lazily by the Connection methods.
        /// </summary>
        public VetisCommon(Devices_v2 device)
        {
            this.device = device;
            // The services' host is VetisGlobal.ApiUrl (the appSetting VetisApiUrl, else api.vetrf.ru).
            endPoint = endPoint.Replace("https://api.vetrf.ru", VetisGlobal.ApiUrl);
            endPointDictionary = endPointDictionary.Replace("https://api.vetrf.ru", VetisGlobal.ApiUrl);
            endPointEnterprise = endPointEnterprise.Replace("https://api.vetrf.ru", VetisGlobal.ApiUrl);
            // Reused by every submit: only application.data.Any is replaced per call, so issueDate
            // stays the construction time and apiKey and issuerId stay those of the device passed
            // in.
            authRequest = new submitApplicationRequest
            {
                apiKey = device.ID,
                application = new Application
                {
                    serviceId = MercuryG2B,
                    issuerId = device.UserUniqueCode,
                    issueDate = DateTime.Now,
                    issueDateSpecified = true,
                    data = new ApplicationDataWrapper()
                }
            };
        }

        /// <summary>
        /// Created and opened by Connection; GetResponse uses it directly, so it needs a prior
        /// successful Connection call.
        /// </summary>
        private VetisAPI.ApplicationManagementServicePortTypeClient client;
        /// <summary>
        /// Created by ConnectionDictionary and used only for unit lookups in RequestDocInfo.
        /// </summary>
        private VetisDictionaryAPI.DictionaryServicePortTypeClient clientDict;
        /// <summary>
        /// Created by ConnectionEnterprise and used only for business-entity lookups in
        /// RequestDocInfo.
        /// </summary>
        private VetisEnterpriseAPI.EnterpriseServicePortTypeClient clientEnterprise;
        private submitApplicationRequest authRequest;

        #region VetDocment

        /// <summary>
        /// Погашение документа
        /// </summary>
        /// <param name="commonDoc">Погашаемый документ</param>
        public bool ApplyDocument(DocumentCommon commonDoc)
        {
            // Every exception, including an InvalidCastException when Item is not a
            // CertifiedConsignment, ends in one of the catches below and becomes false.
            try
            {
                // Nothing can be accepted without the certificate, so this returns before any
                // network work.
                if (commonDoc.VetDocument == null)
                    return false;
                if (!Connection())
                    return false;
                var vetDocument = commonDoc.VetDocument;
                // Copies the sender, receiver, batch, broker and transport data from the
                // certificate's consignment into a delivery, and records both inspections as
                // matching with a decision to accept everything.
                var request = new ProcessIncomingConsignmentRequest
                {
                    localTransactionId = "A0001",
                    initiator = new User { login = device.UserName },
                    delivery = new Delivery
                    {
                        deliveryDate = vetDocument.issueDate,
                        deliveryDateSpecified = true,
                        consignor = ((CertifiedConsignment)vetDocument.Item).consignor,
                        consignee = ((CertifiedConsignment)vetDocument.Item).consignee,
                        consignment = new[]
                        {
                            new Consignment
                            {
                                // The XmlSerializer proxy writes optional value-type elements only
                                // when their matching Specified flag is true, so these flags make
                                // the copied values reach the request.
                                productTypeSpecified = true,
                                productType=((CertifiedConsignment)vetDocument.Item).batch.productType,
                                product=((CertifiedConsignment)vetDocument.Item).batch.product,
                                subProduct=((CertifiedConsignment)vetDocument.Item).batch.subProduct,
                                productItem=((CertifiedConsignment)vetDocument.Item).batch.productItem,
                                volume=((CertifiedConsignment)vetDocument.Item).batch.volume,
                                volumeSpecified = true,
                                unit=((CertifiedConsignment)vetDocument.Item).batch.unit,
                                dateOfProduction=((CertifiedConsignment)vetDocument.Item).batch.dateOfProduction,
                                expiryDate=((CertifiedConsignment)vetDocument.Item).batch.expiryDate,
                                batchID=((CertifiedConsignment)vetDocument.Item).batch.batchID,
                                perishable=((CertifiedConsignment)vetDocument.Item).batch.perishable,
                                perishableSpecified = true,
                                origin=((CertifiedConsignment)vetDocument.Item).batch.origin,
                                lowGradeCargo=((CertifiedConsignment)vetDocument.Item).batch.lowGradeCargo,
                                lowGradeCargoSpecified = true,
                                packageList=((CertifiedConsignment)vetDocument.Item).batch.packageList
                            }
                        },
                        broker = ((CertifiedConsignment)vetDocument.Item).broker,
                        transportInfo = ((CertifiedConsignment)vetDocument.Item).transportInfo,
                        transportStorageTypeSpecified = true,
                        transportStorageType = ((CertifiedConsignment)vetDocument.Item).transportStorageType,
                        accompanyingForms = new ConsignmentDocumentList()
                    },
                    deliveryFacts = new DeliveryFactList
                    {
                        vetCertificatePresence = DocumentNature.ELECTRONIC,
                        docInspection = new DeliveryInspection
                        {
                            responsible = new User { login = device.UserName },
                            result = DeliveryInspectionResult.CORRESPONDS,
                        },
                        vetInspection = new DeliveryInspection
                        {
                            responsible = new User { login = device.UserName },
                            result = DeliveryInspectionResult.CORRESPONDS,
                        },
                        decision = DeliveryDecision.ACCEPT_ALL,
                    }
                };
                // The Specified flag on the nested productItem is set after construction because
                // productItem is an object copied from the certificate, not built in the
                // initializer.
                request.delivery.consignment[0].productItem.productTypeSpecified = true;
                request.delivery.consignment[0].productTypeSpecified = true;
                // The null-conditional test treats a missing package list the same as an empty one
                // and skips the marking pass.
                if (request.delivery.consignment[0].packageList?.Length > 0)
                {
                    foreach (var package in request.delivery.consignment[0].packageList)
                    {
                        package.packingType.globalIDSpecified = true;
                        // Packages without marks are left as they are.
                        if (package.productMarks != null && package.productMarks.Length > 0)
                        {
                            foreach (var mark in package.productMarks)
                            {
                                // Only marks with text and an unset class (0) are classified, so a
                                // class the certificate already carries is kept.
                                if (!string.IsNullOrWhiteSpace(mark.Value) && mark.@class == 0)
                                {
                                    // The tests run in a fixed order and the first match wins:
                                    // SSCC, then EAN-13, then EAN-8. Any other value falls through
                                    // to BUNDLE.
                                    if (Validations.IsSSCC(mark.Value))
                                    {
                                        mark.@class = ProductMarkingClass.SSCC;
                                    }
                                    else if (Validations.IsEAN13(mark.Value))
                                    {
                                        mark.@class = ProductMarkingClass.EAN13;
                                    }
                                    else if (Validations.IsEAN8(mark.Value))
                                    {
                                        mark.@class = ProductMarkingClass.EAN8;
                                    }
                                    else {
                                        mark.@class = ProductMarkingClass.BUNDLE;
                                    }
                                }
                            }
                        }
                    }
                }
                // The incoming certificate is referenced by its uuid alone.
                request.delivery.accompanyingForms.vetCertificate = new[]
                {
                            new VetDocument()
                            {
                                uuid=vetDocument.uuid
                            }
                        };
                // Only the first referenced document becomes the waybill; with none, the
                // accompanying forms hold just the certificate.
                if (vetDocument.referencedDocument?.Length > 0)
                {
                    request.delivery.accompanyingForms.waybill = new Waybill
                    {
                        issueSeries = vetDocument.referencedDocument[0].issueSeries,
                        issueNumber = vetDocument.referencedDocument[0].issueNumber,
                        issueDate = vetDocument.referencedDocument[0].issueDate,
                        type = vetDocument.referencedDocument[0].type,
                        typeSpecified = true,
                        issueDateSpecified = true,

                    };
                }
                // Overwrites the shared envelope's payload, so it must be set right before the
                // submit that sends it.
                authRequest.application.data.Any = VetisGlobal.Serialize(request);
                // The submit returns an application id, not the result; the outcome is fetched
                // later by polling.
                var response = client.submitApplicationRequest(authRequest);
                if (response == null)
                    return false;
                // A missing application gives a null id, which GetResponse rejects as blank.
                var logId = response.application?.applicationId;
                string xmlResponse;
                ApplicationResultWrapper resulted;
                // GetResponse reports its own failures through the device, so this only passes
                // false on.
                if (!GetResponse(logId, out xmlResponse, out resulted))
                    return false;
                // Parses the result element under the given namespace and element name; if parsing
                // throws, the general catch reports it and the method returns false.
                var res = Serializing_v2.DeserializeFromXmlString<ProcessIncomingConsignmentResponse>(xmlResponse, "http://api.vetrf.ru/schema/cdm/mercury/g2b/applications/v2", "processIncomingConsignmentResponse");
                return true;
            }
            catch (FaultException ex)
            {
                // Prefers the inner exception's text because it usually holds the transport-level
                // cause.
                string message = ex.InnerException == null ? ex.Message : ex.InnerException.Message;
                // The fault detail is read only when no message text exists.
                if (string.IsNullOrEmpty(message))
                {
                    // Detail is read by reflection on the runtime type, which works for any
                    // FaultException<T> without naming T.
                    var property = ex.GetType().GetProperty("Detail", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                    if (property != null)
                    {
                        var value = property.GetValue(ex);
                        if (value is FaultInfo)
                        {
                            var fault = (FaultInfo)value;
                            // Uses the first error as "text(code)"; when there is no error array,
                            // the fault's plain message is used.
                            message = fault.error?.Length > 0 ? $"{fault.error[0].Value}({fault.error[0].code})" : fault.message;
                        }
                    }
                }
                // Surfaces the service's error to the device as an error-level log entry.
                device.SetResponse(AppLogs.MessageLog("Возникла ошибка при работе с ВЕТИС.\nОтвет сервиса:\n" + $"{message}", ELogStatus.Error));
                return false;
            }
            catch (CommunicationException ex)
            {
                // FaultException derives from CommunicationException, so the FaultException catch
                // must come before this one or service faults would be reported as connection
                // failures.
                string message = ex.InnerException == null ? ex.Message : ex.InnerException.Message;
                device.SetResponse(AppLogs.MessageLog("Не удалось установить соединение.\nОтвет сервиса:\n" + message, ELogStatus.Error));
                return false;
            }
            catch (Exception ex)
            {
                // Catches everything else, such as casts or nulls in the source document, and
                // reports it as an unrecognized error.
                string message = ex.InnerException == null ? ex.Message : ex.InnerException.Message;
                device.SetResponse(AppLogs.MessageLog("Неопознанная ошибка.\nОтвет сервиса:\n" + message, ELogStatus.Error));
                return false;
            }

        }
        #endregion

        /// <summary>
        /// Returns true at once when the cached client is open; otherwise it builds a new client
        /// (replacing a faulted or closed one) and opens it.
        /// </summary>
        private bool Connection()
        {
            try
            {
                if (client != null && client.State == CommunicationState.Opened)
                    return true;
                BasicHttpBinding binding = new BasicHttpBinding();
                // Transport mode sends basic credentials inside TLS.
                binding.Security.Mode = BasicHttpSecurityMode.Transport;
                // Basic credentials without TLS where the address is plain http (a stand-in on this machine)
                if (endPoint.StartsWith("http:")) binding.Security.Mode = BasicHttpSecurityMode.TransportCredentialOnly;
                // The device login and password below travel as HTTP Basic credentials.
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;

                // Caps a reply at 10,000,000 bytes; a larger reply fails when received and
                // surfaces as a CommunicationException.
                binding.MaxReceivedMessageSize = 10000000; //10mb

                // Uses the address after the constructor's host replacement.
                EndpointAddress address = new EndpointAddress(endPoint);
                client = new ApplicationManagementServicePortTypeClient(binding, address);

                // Credentials must be set before Open, since the channel factory locks them once
                // opened.
                client.ClientCredentials.UserName.UserName = device.Login;
                client.ClientCredentials.UserName.Password = device.Password;

                // Opening forces binding or address errors to appear here, so they are reported as
                // connection failures rather than on the first call.
                client.Open();
                // Success means the client reached the Opened state.
                return client.State == CommunicationState.Opened;
            }
            catch (Exception ex)
            {
                // Connection errors are logged to the device, and the caller only sees false.
                string message = ex.InnerException == null ? ex.Message : ex.InnerException.Message;
                device.SetResponse(AppLogs.MessageLog("Не удалось установить соединение.\nОтвет сервиса:\n" + message, ELogStatus.Error));
                return false;
            }
        }
        /// <summary>
        /// Same pattern as Connection, but for the dictionary client and endpoint.
        /// </summary>
        private bool ConnectionDictionary()
        {
            try
            {
                if (clientDict != null && clientDict.State == CommunicationState.Opened)
                    return true;
                BasicHttpBinding binding = new BasicHttpBinding();
                binding.Security.Mode = BasicHttpSecurityMode.Transport;
                // Plain-http addresses switch to credential-only mode here as well.
                if (endPointDictionary.StartsWith("http:")) binding.Security.Mode = BasicHttpSecurityMode.TransportCredentialOnly;
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;

                binding.MaxReceivedMessageSize = 10000000; //10mb

                EndpointAddress address = new EndpointAddress(endPointDictionary);
                clientDict = new DictionaryServicePortTypeClient(binding, address);

                clientDict.ClientCredentials.UserName.UserName = device.Login;
                clientDict.ClientCredentials.UserName.Password = device.Password;
                // Open failures are caught below and logged with a message that names the
                // dictionary service.
                clientDict.Open();
                return clientDict.State == CommunicationState.Opened;
            }
            catch (Exception ex)
            {
                string message = ex.InnerException == null ? ex.Message : ex.InnerException.Message;
                device.SetResponse(AppLogs.MessageLog("Не удалось установить соединение c ВЕТИС(Справочники).\nОтвет сервиса:\n" + message, ELogStatus.Error));
                return false;
            }
        }
        /// <summary>
        /// Same pattern as Connection, but for the enterprise client and endpoint.
        /// </summary>
        private bool ConnectionEnterprise()
        {
            try
            {
                if (clientEnterprise != null && clientEnterprise.State == CommunicationState.Opened)
                    return true;
                BasicHttpBinding binding = new BasicHttpBinding();
                binding.Security.Mode = BasicHttpSecurityMode.Transport;
                // Plain-http addresses switch to credential-only mode here as well.
                if (endPointEnterprise.StartsWith("http:")) binding.Security.Mode = BasicHttpSecurityMode.TransportCredentialOnly;
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;

                binding.MaxReceivedMessageSize = 10000000; //10mb

                EndpointAddress address = new EndpointAddress(endPointEnterprise);
                // The new client replaces any faulted or closed cached instance.
                clientEnterprise = new EnterpriseServicePortTypeClient(binding, address);
                clientEnterprise.ClientCredentials.UserName.UserName = device.Login;
                clientEnterprise.ClientCredentials.UserName.Password = device.Password;

                // Open failures are caught below and logged with a message that names the
                // enterprise service.
                clientEnterprise.Open();
                return clientEnterprise.State == CommunicationState.Opened;
            }
            catch (Exception ex)
            {
                string message = ex.InnerException == null ? ex.Message : ex.InnerException.Message;
                device.SetResponse(AppLogs.MessageLog("Не удалось установить соединение c ВЕТИС(ЦЕРБЕР).\nОтвет сервиса:\n" + message, ELogStatus.Error));
                return false;
            }
        }

        /// <summary>
        /// Enriches each fetched document in place with the unit name and the consignor's
        /// business-entity name, which the list reply gives only as uuids.
        /// </summary>
        private bool RequestDocInfo(VetDocumentList documents)
        {
            try
            {
                // An empty list counts as failure, so GetDocuments returns false when no documents
                // match.
                if (documents.count == 0 || documents.vetDocument.Length == 0)
                    return false;
                // Both lookup clients must open before the loop; if either fails, no document is
                // changed.
                if (!ConnectionDictionary())
                    return false;
                if (!ConnectionEnterprise())
                    return false;
                // Each document costs two remote calls, so 10 documents make 20 lookups.
                foreach (var document in documents.vetDocument)
                {
                    // Both uuids are read before the calls, from the batch unit and from the
                    // consignor's business entity.
                    string unitUuid = ((CertifiedConsignment)document.Item).batch.unit.uuid;
                    string entUuid = ((CertifiedConsignment)document.Item).consignor.businessEntity.uuid;
                    // Looks up the unit name in the dictionary service.
                    var unitRez = clientDict.GetUnitByUuid(new getUnitByUuidRequest
                    {
                        uuid = unitUuid
                    });
                    // A null reply stops the whole pass, and documents already enriched keep their
                    // new names.
                    if (unitRez == null)
                        return false;
                    ((CertifiedConsignment)document.Item).batch.unit.name = unitRez.unit.name;
                    // Looks up the consignor's name in the enterprise service.
                    var entRez = clientEnterprise.GetBusinessEntityByUuid(new getBusinessEntityByUuidRequest
                    {
                        uuid = entUuid
                    });
                    // A null reply ends the pass the same way as a failed unit lookup.
                    if (entRez == null)
                        return false;
                    ((CertifiedConsignment)document.Item).consignor.businessEntity.name = entRez.businessEntity.name;
                }
                // True means every document got both names.
                return true;
            }
            catch (FaultException ex)
            {
                // Unlike the other fault handlers, this one reads the detail even when a message
                // exists, so detail text overrides the exception text.
                string message = ex.InnerException == null ? ex.Message : ex.InnerException.Message;
                // Detail is read by reflection because the fault's generic type depends on which
                // service raised it.
                var property = ex.GetType().GetProperty("Detail", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (property != null)
                {
                    var value = property.GetValue(ex);
                    // The three services use separate generated FaultInfo types, so each is tested
                    // in turn; an unmatched type keeps the exception message.
                    if (value is FaultInfo)
                    {
                        var fault = (FaultInfo)value;
                        message = fault.error?.Length > 0 ? $"{fault.error[0].Value}({fault.error[0].code})" : fault.message;
                    }
                    else if (value is VetisDictionaryAPI.FaultInfo)
                    {
                        var fault = (VetisDictionaryAPI.FaultInfo)value;
                        // Dictionary faults are shown the same way, as first error "text(code)",
                        // else the plain message.
                        message = fault.error?.Length > 0 ? $"{fault.error[0].Value}({fault.error[0].code})" : fault.message;
                    }
                    else if (value is VetisEnterpriseAPI.FaultInfo)
                    {
                        var fault = (VetisEnterpriseAPI.FaultInfo)value;
                        // Enterprise faults use the same format.
                        message = fault.error?.Length > 0 ? $"{fault.error[0].Value}({fault.error[0].code})" : fault.message;
                    }
                }
                // Service faults from any of the three clients are reported with the same heading.
                device.SetResponse(AppLogs.MessageLog("Возникла ошибка при работе с ВЕТИС.\nОтвет сервиса:\n" + $"{message}", ELogStatus.Error));
                return false;
            }
            catch (CommunicationException ex)
            {
                // Reached for transport errors that are not service faults.
                string message = ex.InnerException == null ? ex.Message : ex.InnerException.Message;
                device.SetResponse(AppLogs.MessageLog("Не удалось установить соединение.\nОтвет сервиса:\n" + message, ELogStatus.Error));
                return false;
            }
            catch (Exception ex)
            {
                // Catches nulls or casts in the document data and reports them as an unrecognized
                // error.
                string message = ex.InnerException == null ? ex.Message : ex.InnerException.Message;
                device.SetResponse(AppLogs.MessageLog("Неопознанная ошибка.\nОтвет сервиса:\n" + message, ELogStatus.Error));
                return false;
            }
        }

        /// <summary>
        /// Polls the application result about once a second. The loop ends when the status
        /// becomes COMPLETED or REJECTED, when a reply carries no application, or after 60 queries.
        /// </summary>
        private bool GetResponse(string applicationId, out string xmlResponse, out ApplicationResultWrapper resultWrapper)
        {
            // The out values are set first so that every return path, including exceptions, leaves
            // them defined.
            xmlResponse = string.Empty;
            resultWrapper = null;
            try
            {
                // A blank id means the submit returned no application, so polling is skipped.
                if (string.IsNullOrWhiteSpace(applicationId))
                    return false;
                // The poll identifies the application by the same API key and issuer as the
                // submit.
                var request = new receiveApplicationResultRequest
                {
                    apiKey = device.ID,
                    applicationId = applicationId,
                    issuerId = device.UserUniqueCode
                };
                receiveApplicationResultResponse response = null;
                // Counts finished queries that did not end the loop.
                int attempts = 0;
                do
                {
                    // The sleep comes before each query, so even a quick result takes about one
                    // second.
                    Thread.Sleep(1000);
                    // Each query replaces the previous reply, so only the last one is checked
                    // below.
                    response = client.receiveApplicationResult(request);
                } while (response?.application != null && response.application.status != ApplicationStatus.COMPLETED && response.application.status != ApplicationStatus.REJECTED && ++attempts < 60);

                // A null reply, a reply without an application, or a status still ACCEPTED means
                // no usable result.
                if (response == null || response.application == null || response.application.status == ApplicationStatus.ACCEPTED)
                {
                    device.SetResponse(AppLogs.MessageLog($"ВЕТИС не выдал результат по транзакции {applicationId}.", ELogStatus.Error));
                    return false;
                }
                // A rejection is reported with its first error text, if any.
                if (response.application.status == ApplicationStatus.REJECTED)
                {
                    // Only the first error is shown; with no errors the message ends after the
                    // application id.
                    var rejectDescription = response.application.errors != null && response.application.errors.Length > 0 ? $"\nОтвет сервиса:\n{response.application.errors[0].Value}" : string.Empty;
                    device.SetResponse(AppLogs.MessageLog($"Получен отказ от ВЕТИС по транзакции {applicationId}.{rejectDescription}", ELogStatus.Error));
                    return false;
                }

                // A completed application carries its result payload here.
                resultWrapper = response.application.result;
                // The outer XML of the result is what callers deserialize into their response
                // type.
                xmlResponse = response.application.result.Any.OuterXml;

                // True only after a result was read.
                return true;
            }
            catch (CommunicationException ex)
            {
                // Polling errors are reported as connection failures.
                string message = ex.InnerException == null ? ex.Message : ex.InnerException.Message;
                device.SetResponse(AppLogs.MessageLog("Не удалось установить соединение.\nОтвет сервиса:\n" + message, ELogStatus.Error));
                return false;
            }
            catch (Exception ex)
            {
                // Catches anything else while polling, such as a result without a payload.
                string message = ex.InnerException == null ? ex.Message : ex.InnerException.Message;
                device.SetResponse(AppLogs.MessageLog("Неопознанная ошибка.\nОтвет сервиса:\n" + message, ELogStatus.Error));
                return false;
            }
        }

        /// <summary>
        /// Получение входящих сертификатов
        /// </summary>
        /// <param name="documents">Список полученных документов</param>
        /// <param name="startDate">Дата выпуска от</param>
        /// <param name="endDate">Дата выпуска до</param>
        /// <param name="countDocuments">Максимальное количество получаемых документов(до 100)</param>
        /// <param name="vetDocumentStatus">Статус получяемых документов</param>
        public bool GetDocuments(out VetDocumentList documents, DateTime startDate, DateTime endDate, int countDocuments = 10, VetDocumentStatus vetDocumentStatus = VetDocumentStatus.CONFIRMED)
        {
            // Starts with an empty list so the out value is defined on every return path.
            documents = new VetDocumentList();
            try
            {
                // Opens the application client that both submit and GetResponse use.
                if (!Connection())
                    return false;
                // Asks for confirmed incoming documents of the device's enterprise. count is sent
                // as text, and offset "0" means only the first page is ever fetched.
                var request = new GetVetDocumentListRequest
                {
                    localTransactionId = "A0001",
                    initiator = new User { login = device.UserName },
                    listOptions = new ListOptions { count = countDocuments.ToString(), offset = "0" },
                    enterpriseGuid = device.SerialNumber,
                    vetDocumentType = VetDocumentType.INCOMING,
                    vetDocumentStatus = vetDocumentStatus,
                    vetDocumentTypeSpecified = true,
                    vetDocumentStatusSpecified = true
                };
                // Year 1900 means "no bound"; for example, passing new DateTime(1900,1,1) as
                // startDate leaves the interval open at its start. The time of day is dropped.
                if (startDate.Year != 1900)
                {
                    // Either bound can create the interval, and the ?? keeps the other bound if it
                    // was already set.
                    request.issueDateInterval = request.issueDateInterval ?? new DateInterval();
                    request.issueDateInterval.beginDate = startDate.Date;
                    request.issueDateInterval.beginDateSpecified = true;
                }
                if (endDate.Year != 1900)
                {
                    request.issueDateInterval = request.issueDateInterval ?? new DateInterval();
                    request.issueDateInterval.endDate = endDate.Date;
                    request.issueDateInterval.endDateSpecified = true;
                }
                // Overwrites the shared envelope's payload right before it is submitted.
                authRequest.application.data.Any = VetisGlobal.Serialize(request);
                var response = client.submitApplicationRequest(authRequest);
                if (response == null)
                    return false;
                // Same flow as ApplyDocument: the id from the submit drives the polling.
                var logId = response.application?.applicationId;
                string xmlResponse;
                ApplicationResultWrapper resulted;
                if (!GetResponse(logId, out xmlResponse, out resulted))
                    return false;
                // The list reply is parsed from the result XML under the given namespace and
                // element name.
                var res = Serializing_v2.DeserializeFromXmlString<GetVetDocumentListResponse>(xmlResponse, "http://api.vetrf.ru/schema/cdm/mercury/g2b/applications/v2", "getVetDocumentListResponse");
                // Documents are handed out before enrichment, so the caller still gets the list
                // even when RequestDocInfo returns false.
                documents = res.vetDocumentList;
                // The overall result depends on the name lookups succeeding for every document.
                return RequestDocInfo(documents);
            }
            catch (FaultException ex)
            {
                // Same handling as in ApplyDocument: the inner exception's text is preferred.
                string message = ex.InnerException == null ? ex.Message : ex.InnerException.Message;
                // The fault detail is used only when no message text exists.
                if (string.IsNullOrEmpty(message))
                {
                    var property = ex.GetType().GetProperty("Detail", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                    if (property != null)
                    {
                        var value = property.GetValue(ex);
                        if (value is FaultInfo)
                        {
                            // Only the application service's FaultInfo type is recognized here.
                            var fault = (FaultInfo)value;
                            message = fault.error?.Length > 0 ? $"{fault.error[0].Value}({fault.error[0].code})" : fault.message;
                        }
                    }
                }
                // The error is logged to the device and the method returns false.
                device.SetResponse(AppLogs.MessageLog("Возникла ошибка при работе с ВЕТИС.\nОтвет сервиса:\n" + $"{message}", ELogStatus.Error));
                return false;
            }
            catch (CommunicationException ex)
            {
                // Reached for transport errors that are not service faults.
                string message = ex.InnerException == null ? ex.Message : ex.InnerException.Message;
                device.SetResponse(AppLogs.MessageLog("Не удалось установить соединение.\nОтвет сервиса:\n" + message, ELogStatus.Error));
                return false;
            }
            catch (Exception ex)
            {
                // Catches anything else, such as a reply that does not parse, and reports it as an
                // unrecognized error.
                string message = ex.InnerException == null ? ex.Message : ex.InnerException.Message;
                device.SetResponse(AppLogs.MessageLog("Неопознанная ошибка.\nОтвет сервиса:\n" + message, ELogStatus.Error));
                return false;
            }

        }
    }
}
