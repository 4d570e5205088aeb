public class Dat_Game
{
    //Inventaire et notes ouverts
    public static bool isOpen = false;
    public static bool notesOpen = false;
}
