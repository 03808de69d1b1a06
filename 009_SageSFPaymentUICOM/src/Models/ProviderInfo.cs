/*
 * Describes one payment-in service provider type and creates provider instances for COM callers.
 * The internal constructor takes Id and Nickname from the type's ServiceProviderMetaInfoAttribute
 * and falls back to the type name. Create then builds the provider by reflection, passes it
 * product details and a logger, and wraps the result in PaymentInServiceProvider.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Sage.SF.Core.Interfaces;
using Sage.SF.Payment.UI.Interfaces;
using Sage.SF.Core.Attributes;

namespace Sage.SF.Payment.UI.COM.Models
{
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("4E79804B-8ADC-48AA-8F90-3EE5F8A3DF73")]
  [ProgId("Sage.SF.Payment.UI.COM.Models.ProviderInfo")]
  public class ProviderInfo : ICOMProviderInfo
  {
    public string Id { get; }

    public string Nickname { get; }

    private readonly Type _providerType;

    public ProviderInfo()
    {
    }

    internal ProviderInfo(Type providerType)
    {
      _providerType = providerType;

      var metaInfo = providerType.GetCustomAttribute<ServiceProviderMetaInfoAttribute>();
      // If the attribute is missing, or its Id or Nickname is null, the type's name is used
      // instead.
      Id = metaInfo?.Id ?? providerType.Name;
      Nickname = metaInfo?.Nickname ?? providerType.Name;
    }

    internal ICOMPaymentInServiceProvider Create(
        ICOMProductInfo comProductInfo, ICOMLogger comLogger)
    {
      // The cast needs the concrete ProductInfo class from this library; any other ICOMProductInfo
      // implementation throws InvalidCastException.
      var productInfo = ((ProductInfo)comProductInfo).CreateInfo();
      // A null COM logger is replaced by the shared NullLogger, which discards messages, so the
      // provider always receives a non-null ILogger.
      var logger = comLogger == null ? NullLogger.Instance : new LoggerProxy(comLogger);

      // The provider type needs a public constructor taking the product info and then the logger,
      // and it must implement IPaymentInServiceProvider; otherwise this line throws.
      var client = new PaymentInServiceProvider(
          (IPaymentInServiceProvider)Activator.CreateInstance(
              _providerType, new object[] { productInfo, logger }));

      return client;
    }

    private class LoggerProxy : ILogger
    {
      private readonly ICOMLogger _comLogger;

      public LoggerProxy(ICOMLogger comLogger)
      {
        _comLogger = comLogger;
      }

      public void Debug(string msg)
      {
        _comLogger?.Debug(msg);
      }

      public void Error(string msg)
      {
        _comLogger?.Error(msg);
      }

      public void Info(string msg)
      {
        _comLogger?.Info(msg);
      }

      public void Warning(string msg)
      {
        _comLogger?.Warning(msg);
      }
    }

    private class NullLogger : ILogger
    {
      public static readonly ILogger Instance = new NullLogger();

      public NullLogger()
      {
      }

      public void Debug(string msg)
      {
      }

      public void Error(string msg)
      {
      }

      public void Info(string msg)
      {
      }

      public void Warning(string msg)
      {
      }
    }
  }
}
