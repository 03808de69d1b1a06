/*
 * Holds company details in a COM-visible, settable form and converts between it and ICompanyInfo.
 * The internal constructor copies an ICompanyInfo in and flattens its nested Address into the
 * Address* properties. CreateInfo goes the other way: it returns nested views that read this
 * object's properties on every access instead of copying them. A view therefore shows any property
 * set after CreateInfo was called.
 */
using System;
using System.Runtime.InteropServices;
using Sage.SF.Core.Interfaces;

namespace Sage.SF.Payment.UI.COM.Models
{
  /// <summary>
  /// ClassInterfaceType.None means COM clients reach the members only through ICOMCompanyInfo. The
  /// Guid and ProgId are how COM locates the class, so changing them breaks clients registered
  /// against the old values.
  /// </summary>
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("A04B2D8A-F8EF-4FC5-8B02-C8A8C995FC9D")]
  [ProgId("Sage.SF.Payment.UI.COM.Models.CompanyInfo")]
  public class CompanyInfo : ICOMCompanyInfo
  {
    /// <summary>
    /// Get-only, so only the copying constructor sets it. An instance created through the
    /// parameterless constructor, as a COM client would create it, keeps Id null, and so do its
    /// views.
    /// </summary>
    public string Id { get; }

    public string Name { get; set; }

    public string TaxNumber { get; set; }

    public string StdIndustryCode { get; set; }

    public string ContactEmail { get; set; }

    public string ContactTel { get; set; }

    public string ExternalId { get; set; }

    public string AddressLine1 { get; set; }

    public string AddressLine2 { get; set; }

    public string AddressLine3 { get; set; }

    public string AddressLine4 { get; set; }

    public string AddressCity { get; set; }

    public string AddressState { get; set; }

    public string AddressPostcode { get; set; }

    public string AddressCountry { get; set; }


    public CompanyInfo()
    {
    }

    internal CompanyInfo(ICompanyInfo info)
    {
      Id = info.Id;
      Name = info.Name;
      TaxNumber = info.TaxNumber;
      StdIndustryCode = info.StdIndustryCode;
      ContactEmail = info.ContactEmail;
      ContactTel = info.ContactTel;
      ExternalId = info.ExternalId;
      // The nested address is flattened here; ActualAddressInfo rebuilds the nesting, mapping
      // AddressCity back to City, AddressPostcode back to Postcode and so on.
      AddressLine1 = info.Address.AddressLine1;
      AddressLine2 = info.Address.AddressLine2;
      AddressLine3 = info.Address.AddressLine3;
      AddressLine4 = info.Address.AddressLine4;
      AddressCity = info.Address.City;
      AddressState = info.Address.State;
      AddressPostcode = info.Address.Postcode;
      AddressCountry = info.Address.Country;
    }

    internal ICompanyInfo CreateInfo() => new ActualCompanyInfo(this);

    private class ActualCompanyInfo : ICompanyInfo
    {
      private readonly CompanyInfo _companyInfo;

      public string Id => _companyInfo.Id;

      public string Name => _companyInfo.Name;

      public string TaxNumber => _companyInfo.TaxNumber;

      public string StdIndustryCode => _companyInfo.StdIndustryCode;

      public string ContactEmail => _companyInfo.ContactEmail;

      public string ContactTel => _companyInfo.ContactTel;

      public string ExternalId => _companyInfo.ExternalId;

      public IAddressInfo Address { get; }

      public ActualCompanyInfo(CompanyInfo companyInfo)
      {
        _companyInfo = companyInfo;

        Address = new ActualAddressInfo(companyInfo);
      }
    }

    private class ActualAddressInfo : IAddressInfo
    {
      private readonly CompanyInfo _companyInfo;

      public string AddressLine1 => _companyInfo.AddressLine1;

      public string AddressLine2 => _companyInfo.AddressLine2;

      public string AddressLine3 => _companyInfo.AddressLine3;

      public string AddressLine4 => _companyInfo.AddressLine4;

      public string City => _companyInfo.AddressCity;

      public string State => _companyInfo.AddressState;

      public string Postcode => _companyInfo.AddressPostcode;

      public string Country => _companyInfo.AddressCountry;


      public ActualAddressInfo(CompanyInfo companyInfo)
      {
        _companyInfo = companyInfo;
      }
    }
  }
}
