/*
 * Static integer codes 1 through 5 naming menu kinds; they are read without creating an instance.
 */
namespace LanroVio.VeldaTia.Enums
{
    public class MenuTypes
    {
        public MenuTypes() { }

        public static int Module = 1;
        public static int SubLink = 2;
        public static int ExecutableLink = 3;
        public static int BrowserFormRightClickMenu = 4;
        public static int ItemFormRightClickMenu = 5;
    }
}
