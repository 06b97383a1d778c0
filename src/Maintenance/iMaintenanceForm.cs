namespace WelsaDex.Maintenance
{
    /// <summary>
    /// The window that hosts a maintenance control; the control sizes its dialogs from it.
    /// </summary>
    public interface iMaintenanceForm
    {
        int FormWidth();
        int FormHeight();
    }
}
