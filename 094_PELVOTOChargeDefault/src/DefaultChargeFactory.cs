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
            // The first read builds a manager from the connection string unless one was passed to
            // the constructor; later reads return the same manager.
            get
            {
                if (_cm == null)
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
            // The calculator reads CM as well, and so shares the manager the commit data
            // service holds.
            ICalculate cal = CreateCalclate();
            DefaultCommit cm = new DefaultCommit(cal,cos); 
            return cm;
        }
    }
}
