/*
 * Plain string list type that carries no protobuf contract attributes.
 */
using System.Collections.Generic;

namespace PBConfig {

public class RequiredFilesConfig : List<string> {}

}
