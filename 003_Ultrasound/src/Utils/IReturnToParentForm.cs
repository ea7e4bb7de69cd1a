namespace Ultrasound.Utils
{
    // A form that a child form hands control back to when the child is done (SwitchToNextForm).
    public interface IReturnToParentForm
    {
        void ResumeFromChildForm();
    }
}
