using PELVOTO.Charge.Default.Services;
using PELVOTO.Charge.PeriodComputer;
using PELVOTO.Charge.Services;
using System.Configuration;

namespace PELVOTO.Charge.Default
{
    public class DefaultChargeFactory : ChargeFactoryBase
    {
        private string _conn;
        private ConnectionManager _cm;
        private ConnectionManager CM
        {
            // Every read builds a fresh manager from the connection string, so a manager passed to
            // the constructor is replaced on first use.
            get
            {
                _cm = new ConnectionManager(_conn);
                return _cm;
            }
        }

        public DefaultChargeFactory()
        {
            // If the DBConnection key is absent from the settings, this is null.
            _conn = ConfigurationManager.AppSettings["DBConnection"];
        }

        public DefaultChargeFactory(string conn)
        {
            _conn = conn;
        }

        public DefaultChargeFactory(ConnectionManager cm)
        {
            _conn = cm.ConnectionString;
            _cm = cm;
        }

        public override ICalculate CreateCalclate()
        {
            CacheCalcDataService c = new CacheCalcDataService(CM);

            DefaultComputer midC = new DefaultComputer(c);


            var f = new DefaultComputerFactory(c);
            TwiceCalculate stack = new TwiceCalculate(c, f);
            return stack;
        }

        public override ICommit CreateCommit()
        {
            DefaultCommitDataService cos = new DefaultCommitDataService(CM);
            // The calculator gets its own manager through another read of CM, separate from the
            // one the commit data service holds.
            ICalculate cal = CreateCalclate();
            DefaultCommit cm = new DefaultCommit(cal,cos); 
            return cm;
        }
    }
}
