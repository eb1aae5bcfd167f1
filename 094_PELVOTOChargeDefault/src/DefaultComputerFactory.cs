/*
 * Builds charge computers: each call to either factory method creates a new DefaultComputer or
 * RepeatComputer, and all of them share the one data service given to the constructor.
 */
using PELVOTO.Charge.Services;
using PELVOTO.Charge.PeriodComputer;

namespace PELVOTO.Charge.Default
{
    public class DefaultComputerFactory
            : ComputerAbstractFactory
    {
        private IComputeDataService _service;
        
        public DefaultComputerFactory(IComputeDataService service)
        {
            _service = service;
        }

        public override ComputerBase CreateComputer()
        {
            return new DefaultComputer(_service);
        }
       
        public override ComputerBase CreateRepeatComputer()
        {
            return new RepeatComputer(_service);
        }
    }

}
