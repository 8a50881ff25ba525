/*
 * A scheduler appointment-form controller that writes no custom field values back to the
 * appointment, plus static helpers for runtime setup and for checking whether an appointment
 * changed.
 */
using System.Runtime.CompilerServices;
using ManageOne.Runtime;

namespace Norsalia.ManageOne
{
    public class MyAppointmentFormController : DevExpress.XtraScheduler.UI.AppointmentFormController
    {
        public MyAppointmentFormController(DevExpress.XtraScheduler.SchedulerControl control, DevExpress.XtraScheduler.Appointment apt)
            : base(control, apt)
        {
        }

        /// <summary>
        /// This override is empty, so no custom field values are copied to the appointment.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ApplyCustomFieldsValues()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool IsAppointmentChanged()
        {
            return base.IsAppointmentChanged();
        }

        /// <summary>
        /// Forwards to the Startup runtime initialisation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            Startup.InitRuntime();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue() { return true; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse() { return false; }

        /// <summary>
        /// Casts the argument to the base controller type and calls its virtual check, so an
        /// instance of this class reaches the override above. An argument of any other type throws
        /// InvalidCastException, and null throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAppointmentChangedOf(object e)
        {
            return ((DevExpress.XtraScheduler.UI.AppointmentFormControllerBase)e).IsAppointmentChanged();
        }
    }
}
