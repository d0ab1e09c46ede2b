using System.Runtime.CompilerServices;

// The tests build the model and presenters as Editor does.
[assembly: InternalsVisibleTo("Tests")]
