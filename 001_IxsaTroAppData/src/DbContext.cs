/*
 * Factory for the typed table objects: the constructor stores one IDbConnector and every Get
 * method wraps it in a new table instance. Nothing is cached, so each call returns a fresh object,
 * and all tables from one context share the same connector.
 */
using IxsaTro.Data.Interfaces;

namespace IxsaTro.App.Data
{
    public class DbContext
    {
        readonly IDbConnector _connector;

        public DbContext(IDbConnector connector)
        {
            _connector = connector;
        }
        public BusinessTbl GetBusinessTbl()
        {
            return new BusinessTbl(_connector);
        }
        public RegionTbl GetRegionTbl()
        {
            return new RegionTbl(_connector);
        }
        public AreaTbl GetAreaTbl()
        {
            return new AreaTbl(_connector);
        }
        public AgentTbl GetAgentTbl()
        {
            return new AgentTbl(_connector);
        }
        public BankTbl GetBankTbl()
        {
            return new BankTbl(_connector);
        }
        public CustomerTbl GetCustomerTbl()
        {
            return new CustomerTbl(_connector);
        }
        public SupplierTbl GetSupplierTbl()
        {
            return new SupplierTbl(_connector);
        }
    }
}
